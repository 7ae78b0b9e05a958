// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;
namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>
    /// An attached point cloud as a plain entity: its definition, placement (ECS), scale, display
    /// settings and the visibility of the items of its project tree. No points are read.
    /// </summary>
    [Serializable]
    public class PointCloudEx : Entity
    {
        private ObjectId m_defId;
        private Matrix3d m_ecs = Matrix3d.Identity;
        private string m_colorScheme = string.Empty;
        private PointCloudStylizationType m_stylization = PointCloudStylizationType.ScanColor;
        private bool m_intensityGradient;
        private List<PointCloudItem> m_items = new List<PointCloudItem>();
        public ObjectId PointCloudDefExId => m_defId;
        public Matrix3d Ecs => m_ecs;
        public double Scale
        {
            get => m_ecs.GetScale();
            set { UpgradeOpen(); var s = m_ecs.GetScale(); var o = new Point3d(0, 0, 0).TransformBy(m_ecs); m_ecs = Matrix3d.Scaling(value / s, o) * m_ecs; }
        }
        public string ActiveFileName => m_defId.IsNull ? string.Empty : ((PointCloudDefEx)m_defId.GetObject(OpenMode.ForRead)).ActiveFileName;
        public string CurrentColorScheme { get => m_colorScheme; set { UpgradeOpen(); m_colorScheme = value; } }
        public PointCloudStylizationType Stylization { get => m_stylization; set { UpgradeOpen(); m_stylization = value; } }
        public bool IntensityGradient { get => m_intensityGradient; set { UpgradeOpen(); m_intensityGradient = value; } }
        public override void TransformBy(Matrix3d transform) { UpgradeOpen(); m_ecs = transform * m_ecs; }
        public List<PointCloudItem> getPointCloudDataList() => m_items;
        public void setAllRegionsVisibility(bool visible, bool includeUnassigned)
        {
            UpgradeOpen();
            foreach (var item in m_items)
                if (item.CategoryId == PointCloudItemType.Region || (includeUnassigned && item.CategoryId == PointCloudItemType.UnassignedRegion)) item.Visibility = visible;
        }
        public void setAllScansVisibility(bool visible)
        {
            UpgradeOpen();
            foreach (var item in m_items) if (item.CategoryId == PointCloudItemType.Scan || item.CategoryId == PointCloudItemType.Project) item.Visibility = visible;
        }
        /// <summary>
        /// Attaches the file: a definition and a point cloud entity in model space, at the location,
        /// scale and rotation (about Z) given. Its tree holds the project and the unassigned region ("0").
        /// </summary>
        public static ObjectId AttachPointCloud(string path, Point3d location, double scale, double rotation, Database database)
        {
            var def = new PointCloudDefEx { SourceFileName = path };
            var defId = database.AddDBObject(def);
            def.load();
            var pc = new PointCloudEx { m_defId = defId };
            pc.m_ecs = Matrix3d.Displacement(location - Point3d.Origin) * Matrix3d.Rotation(rotation, Vector3d.ZAxis, Point3d.Origin) * Matrix3d.Scaling(scale, Point3d.Origin);
            pc.m_items.Add(new PointCloudItem(PointCloudItemType.Project, System.IO.Path.GetFileNameWithoutExtension(path), System.IO.Path.GetFileNameWithoutExtension(path)));
            pc.m_items.Add(new PointCloudItem(PointCloudItemType.UnassignedRegion, "0", "Unassigned"));
            var ms = (BlockTableRecord)SymbolUtilityServices.GetBlockModelSpaceId(database).GetObject(OpenMode.ForWrite);
            return ms.AppendEntity(pc);
        }
    }
}
