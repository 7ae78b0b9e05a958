using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Factory.DwgUtils
{
    public partial class ResetWorkingDatabaseHelper
    {
        /// <summary>Keeps the current working database: whatever work in between changes it, it is the
        /// working database again when this is disposed.</summary>
        public ResetWorkingDatabaseHelper()
            : this(HostApplicationServices.WorkingDatabase)
        {
        }
    }
}
