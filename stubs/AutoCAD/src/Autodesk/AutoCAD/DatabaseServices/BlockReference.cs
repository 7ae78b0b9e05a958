// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
using System;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>An insert of a block: position, rotation about Z, scale, and its attribute references.</summary>
    [Serializable]
    public class BlockReference : Entity
    {
        private Point3d m_position;
        private double m_rotation;
        private Scale3d m_scale = new Scale3d(1.0);
        private Vector3d m_normal = Vector3d.ZAxis;
        private ObjectId m_blockTableRecord;
        private AttributeCollection m_attributes;
        public BlockReference(Point3d position, ObjectId blockTableRecord)
        {
            m_position = position;
            m_blockTableRecord = blockTableRecord;
            m_attributes = new AttributeCollection(this);
        }
        public Point3d Position { get => m_position; set { UpgradeOpen(); m_position = value; } }
        public double Rotation { get => m_rotation; set { UpgradeOpen(); m_rotation = value; } }
        public Scale3d ScaleFactors { get => m_scale; set { UpgradeOpen(); m_scale = value; } }
        public Vector3d Normal { get => m_normal; set { UpgradeOpen(); m_normal = value; } }
        public ObjectId BlockTableRecord { get => m_blockTableRecord; set { UpgradeOpen(); m_blockTableRecord = value; } }
        public AttributeCollection AttributeCollection => m_attributes;
        public string Name => m_blockTableRecord.IsNull ? string.Empty : ((BlockTableRecord)m_blockTableRecord.GetObject(OpenMode.ForRead)).Name;
        /// <summary>Block units in drawing units (1 when either has no units or the insert is in no drawing).</summary>
        public double UnitFactor
        {
            get
            {
                if (Database == null || !m_blockTableRecord.IsValid)
                    return 1.0;
                var block = (BlockTableRecord)m_blockTableRecord.GetObject(OpenMode.ForRead);
                return UnitsConverter.GetConversionFactor(block.Units, Database.Insunits);
            }
        }
        /// <summary>Block space to world: scale, then rotation about Z, then the move to the position.</summary>
        public Matrix3d BlockTransform
        {
            get
            {
                // The transform is built from scale, rotation about Z and position alone; Normal
                // is not used here, unlike AutoCAD, where the block transform also carries the
                // insert's plane.
                var scale = new Matrix3d(new double[] { m_scale.X, 0, 0, 0, 0, m_scale.Y, 0, 0, 0, 0, m_scale.Z, 0, 0, 0, 0, 1 });
                return Matrix3d.Displacement(m_position - Point3d.Origin) * Matrix3d.Rotation(m_rotation, Vector3d.ZAxis, Point3d.Origin) * scale;
            }
            set
            {
                UpgradeOpen();
                // Scales come back as axis lengths, so always positive, and rotation is read from
                // the X axis only; AutoCAD gives a mirrored transform a negative scale factor.
                var m = value.ToArray();
                var x = new Vector3d(m[0], m[4], m[8]);
                var y = new Vector3d(m[1], m[5], m[9]);
                var z = new Vector3d(m[2], m[6], m[10]);
                m_scale = new Scale3d(x.Length, y.Length, z.Length);
                m_rotation = Math.Atan2(x.Y, x.X);
                m_position = new Point3d(m[3], m[7], m[11]);
            }
        }
        public override void TransformBy(Matrix3d transform)
        {
            var before = BlockTransform;
            BlockTransform = transform * before;
            foreach (ObjectId id in m_attributes) if (!id.IsErased) ((Entity)id.GetObject(OpenMode.ForWrite)).TransformBy(transform);
        }
        /// <summary>Box of the block's entities, moved by the reference's transform.</summary>
        public override Extents3d GeometricExtents
        {
            get
            {
                var btr = (BlockTableRecord)m_blockTableRecord.GetObject(OpenMode.ForRead);
                Extents3d? box = null;
                var t = BlockTransform;
                foreach (ObjectId id in btr)
                {
                    Extents3d e;
                    try { e = ((Entity)id.GetObject(OpenMode.ForRead)).GeometricExtents; } catch (Autodesk.AutoCAD.Runtime.Exception) { continue; }
                    // Only four of the eight box corners are transformed, so a box turned out of
                    // the XY plane can come out smaller than in AutoCAD, which measures the
                    // transformed geometry.
                    foreach (var p in new[] { e.MinPoint, e.MaxPoint, new Point3d(e.MinPoint.X, e.MaxPoint.Y, e.MinPoint.Z), new Point3d(e.MaxPoint.X, e.MinPoint.Y, e.MaxPoint.Z) })
                    {
                        var q = p.TransformBy(t);
                        if (box == null) box = new Extents3d(q, q); else { var b = box.Value; b.AddPoint(q); box = b; }
                    }
                }
                if (box == null) throw new Autodesk.AutoCAD.Runtime.Exception(Autodesk.AutoCAD.Runtime.ErrorStatus.InvalidExtents);
                return box.Value;
            }
        }
        /// <summary>A copy with no attributes (its attribute references stay with this reference).</summary>
        public override object Clone()
        {
            var copy = (BlockReference)base.Clone();
            copy.m_attributes = new AttributeCollection(copy);
            return copy;
        }
        /// <summary>Copies the block's entities, transformed, into the space that owns this reference.</summary>
        public void ExplodeToOwnerSpace()
        {
            var owner = (BlockTableRecord)OwnerId.GetObject(OpenMode.ForWrite);
            var btr = (BlockTableRecord)m_blockTableRecord.GetObject(OpenMode.ForRead);
            var t = BlockTransform;
            foreach (ObjectId id in btr)
            {
                var source = (Entity)id.GetObject(OpenMode.ForRead);
                if (source is AttributeDefinition) continue;
                var copy = (Entity)source.Clone();
                copy.TransformBy(t);
                owner.AppendEntity(copy);
                copy.CopyExtensionDictionaryFrom(source);
            }
        }
    }
}
