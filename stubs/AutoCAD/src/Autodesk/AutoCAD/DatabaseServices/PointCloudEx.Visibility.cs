// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
using System;
using Autodesk.AutoCAD.Geometry;
namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class PointCloudEx
    {
        /// <summary>The stand-in reads no points: the extents are the cloud's placed origin.</summary>
        public Extents3d GeomExtents
        {
            get { var o = Point3d.Origin.TransformBy(m_ecs); return new Extents3d(o, o); }
        }

        /// <summary>Shows or hides the region item with that id; an unknown id changes nothing.</summary>
        public void setRegionVisibility(int regionId, bool visible)
        {
            UpgradeOpen();
            var item = m_items.Find(i => i.ItemId == regionId && (i.CategoryId == PointCloudItemType.Region || i.CategoryId == PointCloudItemType.UnassignedRegion));
            if (item != null) item.Visibility = visible;
        }

        /// <summary>Shows or hides the scan with that id; an unknown id changes nothing.</summary>
        public void setScanVisibility(string scanGuid, bool visible)
        {
            UpgradeOpen();
            var item = m_items.Find(i => i.CategoryId == PointCloudItemType.Scan && string.Equals(i.Guid, scanGuid, StringComparison.OrdinalIgnoreCase));
            if (item != null) item.Visibility = visible;
        }
    }
}
