// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
using System;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;
namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>A drawable object of a block: layer, linetype, colour, weight and its geometry.</summary>
    [Serializable]
    public abstract partial class Entity : DBObject
    {
        private ObjectId m_layerId, m_linetypeId;
        private Color m_color = Color.FromColorIndex(ColorMethod.ByLayer, 256);
        private double m_linetypeScale = 1.0;
        private LineWeight m_lineWeight = LineWeight.ByLayer;
        private Transparency m_transparency;
        private bool m_castShadows = true, m_receiveShadows = true;
        public ObjectId LayerId { get => m_layerId; set { UpgradeOpen(); m_layerId = value; } }
        public ObjectId LinetypeId { get => m_linetypeId; set { UpgradeOpen(); m_linetypeId = value; } }
        public Color Color { get => m_color; set { UpgradeOpen(); m_color = value; } }
        public int ColorIndex { get => m_color.ColorIndex; set => Color = Color.FromColorIndex(ColorMethod.ByAci, (short)value); }
        public double LinetypeScale { get => m_linetypeScale; set { UpgradeOpen(); m_linetypeScale = value; } }
        public LineWeight LineWeight { get => m_lineWeight; set { UpgradeOpen(); m_lineWeight = value; } }
        public Transparency Transparency { get => m_transparency; set { UpgradeOpen(); m_transparency = value; } }
        public Mapper MaterialMapper { get; set; }
        public bool CastShadows { get => m_castShadows; set { UpgradeOpen(); m_castShadows = value; } }
        public bool ReceiveShadows { get => m_receiveShadows; set { UpgradeOpen(); m_receiveShadows = value; } }
        public ObjectId BlockId => OwnerId;
        /// <summary>Current layer and ByLayer linetype of the database, where none was set.</summary>
        public void SetDatabaseDefaults(Database db)
        {
            if (m_layerId.IsNull) m_layerId = db.Clayer;
            if (m_linetypeId.IsNull && !db.LinetypeTableId.IsNull) m_linetypeId = db.ByLayerLinetype;
        }
        /// <summary>Box around the geometry; eInvalidExtents when there is none.</summary>
        public virtual Extents3d GeometricExtents => throw new Autodesk.AutoCAD.Runtime.Exception(Autodesk.AutoCAD.Runtime.ErrorStatus.InvalidExtents);
        protected static Extents3d ExtentsOf(params Point3d[] points)
        {
            var e = new Extents3d(points[0], points[0]);
            foreach (var p in points) e.AddPoint(p);
            return e;
        }
        /// <summary>Hands the entity's layer, linetype, colour and weight to the traits.</summary>
        public override int SetAttributes(DrawableTraits traits)
        {
            traits.SetupForEntity(this);
            return 0;
        }
    }
}
