// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): the host's
// services; here only the working database, which the caller sets.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public static partial class HostApplicationServices
    {
        public static Database WorkingDatabase { get; set; }
    }
}
