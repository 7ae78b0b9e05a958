// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): an insert of a
// block, placed by its block transform (position, scale factors and rotation in one matrix).
using System;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
namespace Autodesk.AutoCAD.DatabaseServices
{
    [Serializable]
    public class BlockReference : Entity
    {
        private Matrix3d m_transform = Matrix3d.Identity;
        private readonly ObjectId m_blockId;

        public BlockReference(Point3d position, ObjectId blockTableRecord)
        {
            m_blockId = blockTableRecord;
            m_transform = Matrix3d.Displacement(new Vector3d(position.X, position.Y, position.Z));
        }

        public ObjectId BlockTableRecord => m_blockId;

        public Matrix3d BlockTransform { get => m_transform; set { UpgradeOpen(); m_transform = value; } }

        /// <summary>The translation of the block transform; setting it moves the insert.</summary>
        public Point3d Position
        {
            get => new Point3d(m_transform.Translation.ToArray());
            set
            {
                Point3d p = Position;
                BlockTransform = Matrix3d.Displacement(new Vector3d(value.X - p.X, value.Y - p.Y, value.Z - p.Z)) * m_transform;
            }
        }

        /// <summary>The lengths of the transform's axes; setting them rescales the axes, keeping rotation and position.</summary>
        public Scale3d ScaleFactors
        {
            get => new Scale3d(Vector3d.XAxis.TransformBy(m_transform).Length, Vector3d.YAxis.TransformBy(m_transform).Length, Vector3d.ZAxis.TransformBy(m_transform).Length);
            set
            {
                Scale3d old = ScaleFactors;
                BlockTransform = m_transform * new Matrix3d(new double[] { value.X / old.X, 0, 0, 0, 0, value.Y / old.Y, 0, 0, 0, 0, value.Z / old.Z, 0, 0, 0, 0, 1 });
            }
        }

        /// <summary>Block units in drawing units (1 when either has no units or the insert is in no drawing).</summary>
        public double UnitFactor
        {
            get
            {
                if (Database == null || !m_blockId.IsValid)
                    return 1.0;
                var block = (BlockTableRecord)m_blockId.GetObject(OpenMode.ForRead);
                return UnitsConverter.GetConversionFactor(block.Units, Database.Insunits);
            }
        }
    }
}
