// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
using System;
namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>One item of a point cloud's project tree (the project, a scan or a region) and whether it shows.</summary>
    [Serializable]
    public class PointCloudItem
    {
        public PointCloudItem(PointCloudItemType categoryId, string guid, string name) { CategoryId = categoryId; Guid = guid; Name = name; Visibility = true; }
        public PointCloudItemType CategoryId { get; }
        public string Guid { get; }
        public string Name { get; }
        public bool Visibility { get; set; }
    }
}
