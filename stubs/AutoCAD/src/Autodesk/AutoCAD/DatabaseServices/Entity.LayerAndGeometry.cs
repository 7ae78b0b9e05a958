// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
using Autodesk.AutoCAD.Geometry;
namespace Autodesk.AutoCAD.DatabaseServices
{
    public abstract partial class Entity
    {
        private bool m_visible = true;
        public bool Visible { get => m_visible; set { UpgradeOpen(); m_visible = value; } }

        /// <summary>The name of the entity's layer; setting it finds the layer in the database's layer table.</summary>
        public string Layer
        {
            get => LayerId.IsNull ? string.Empty : ((LayerTableRecord)LayerId.GetObject(OpenMode.ForRead)).Name;
            set => LayerId = ((LayerTable)Database.LayerTableId.GetObject(OpenMode.ForRead))[value];
        }

        /// <summary>The geometric extents, or null when the entity has none.</summary>
        public Extents3d? Bounds
        {
            get { try { return GeometricExtents; } catch (Autodesk.AutoCAD.Runtime.Exception) { return null; } }
        }

        /// <summary>Moves the entity's geometry; kinds the stand-in does not move refuse.</summary>
        public virtual void TransformBy(Matrix3d transform) =>
            throw new Autodesk.AutoCAD.Runtime.Exception(Autodesk.AutoCAD.Runtime.ErrorStatus.NotImplementedYet);
    }
}
