// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum PointCloudItemType { Project = 0, Scan = 1, Region = 2, UnassignedRegion = 3 }
}
