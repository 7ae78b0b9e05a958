// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): the host's
// services; here the working database and the file search.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public static partial class HostApplicationServices
    {
        public static HostFileSearch Current { get; } = new HostFileSearch();
    }
}
