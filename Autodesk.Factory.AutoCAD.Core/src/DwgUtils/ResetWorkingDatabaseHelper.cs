using System;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Factory.DwgUtils
{
    /// <summary>
    /// Makes a database the working database until disposed, then restores the previous one.
    /// </summary>
    public partial class ResetWorkingDatabaseHelper : IDisposable
    {
        private readonly Database previousWorkingDatabase;

        public ResetWorkingDatabaseHelper(Database database)
        {
            previousWorkingDatabase = HostApplicationServices.WorkingDatabase;
            HostApplicationServices.WorkingDatabase = database;
        }

        public void Dispose()
        {
            HostApplicationServices.WorkingDatabase = previousWorkingDatabase;
        }
    }
}
