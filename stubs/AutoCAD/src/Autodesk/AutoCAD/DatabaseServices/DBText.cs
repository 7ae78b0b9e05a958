// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
using System;
using Autodesk.AutoCAD.Geometry;
namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>A single-line text: string, height, insertion and alignment points, justification.</summary>
    [Serializable]
    public class DBText : Entity
    {
        private string m_text = string.Empty;
        private double m_height = 1.0, m_rotation, m_widthFactor = 1.0;
        private Point3d m_position, m_alignment;
        private AttachmentPoint m_justify = AttachmentPoint.BaseLeft;
        private ObjectId m_textStyleId;
        public string TextString { get => m_text; set { UpgradeOpen(); m_text = value ?? string.Empty; } }
        public double Height { get => m_height; set { UpgradeOpen(); m_height = value; } }
        public double Rotation { get => m_rotation; set { UpgradeOpen(); m_rotation = value; } }
        public double WidthFactor { get => m_widthFactor; set { UpgradeOpen(); m_widthFactor = value; } }
        public Point3d Position { get => m_position; set { UpgradeOpen(); m_position = value; if (m_justify == AttachmentPoint.BaseLeft) m_alignment = value; } }
        public Point3d AlignmentPoint { get => m_alignment; set { UpgradeOpen(); m_alignment = value; } }
        public AttachmentPoint Justify { get => m_justify; set { UpgradeOpen(); m_justify = value; } }
        public ObjectId TextStyleId { get => m_textStyleId; set { UpgradeOpen(); m_textStyleId = value; } }
        /// <summary>
        /// The width is guessed as height times width factor times character count, ignoring
        /// rotation, justification and style; AutoCAD measures the real glyphs.
        /// </summary>
        public override Extents3d GeometricExtents =>
            ExtentsOf(m_position, new Point3d(m_position.X + m_height * m_widthFactor * Math.Max(1, m_text.Length), m_position.Y + m_height, m_position.Z));
        /// <summary>
        /// Rotation is left unchanged here, unlike AutoCAD, where transforming text also turns its
        /// rotation.
        /// </summary>
        public override void TransformBy(Matrix3d transform)
        {
            UpgradeOpen();
            m_position = m_position.TransformBy(transform);
            m_alignment = m_alignment.TransformBy(transform);
            m_height *= transform.GetScale();
        }
    }
}
