// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;
namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>Lightweight polyline: 2D vertices in its own plane (OCS), with bulges and widths.</summary>
    [Serializable]
    public partial class Polyline : Curve
    {
        [Serializable]
        struct Vertex { public Point2d Point; public double Bulge, StartWidth, EndWidth; }
        private List<Vertex> m_vertices = new List<Vertex>();
        private bool m_closed;
        private double m_elevation;
        private Vector3d m_normal = Vector3d.ZAxis;
        public int NumberOfVertices => m_vertices.Count;
        public bool Closed { get => m_closed; set { UpgradeOpen(); m_closed = value; } }
        public double Elevation { get => m_elevation; set { UpgradeOpen(); m_elevation = value; } }
        public Vector3d Normal { get => m_normal; set { UpgradeOpen(); m_normal = value.GetNormal(); } }
        public bool HasBulges => m_vertices.Exists(v => v.Bulge != 0);
        public bool HasWidth => m_vertices.Exists(v => v.StartWidth != 0 || v.EndWidth != 0);
        /// <summary>Object coordinate system of the polyline's plane (arbitrary axis algorithm).</summary>
        public Matrix3d Ecs
        {
            get
            {
                var n = m_normal;
                var x = (Math.Abs(n.X) < 1.0 / 64 && Math.Abs(n.Y) < 1.0 / 64 ? Vector3d.YAxis.CrossProduct(n) : Vector3d.ZAxis.CrossProduct(n)).GetNormal();
                var y = n.CrossProduct(x).GetNormal();
                return Matrix3d.AlignCoordinateSystem(Point3d.Origin, Vector3d.XAxis, Vector3d.YAxis, Vector3d.ZAxis, Point3d.Origin, x, y, n);
            }
        }
        public void AddVertexAt(int index, Point2d pt, double bulge, double startWidth, double endWidth)
        {
            UpgradeOpen();
            m_vertices.Insert(index, new Vertex { Point = pt, Bulge = bulge, StartWidth = startWidth, EndWidth = endWidth });
        }
        public Point2d GetPoint2dAt(int index) => m_vertices[index].Point;
        public Point3d GetPoint3dAt(int index) => new Point3d(m_vertices[index].Point.X, m_vertices[index].Point.Y, m_elevation).TransformBy(Ecs);
        public double GetBulgeAt(int index) => m_vertices[index].Bulge;
        public override Point3d StartPoint => GetPoint3dAt(0);
        public override Point3d EndPoint => m_closed ? GetPoint3dAt(0) : GetPoint3dAt(m_vertices.Count - 1);
        /// <summary>
        /// Built from the vertex points alone, so an arc segment that bulges past its end vertices
        /// is not covered, unlike AutoCAD, whose extents take in the whole arc.
        /// </summary>
        public override Extents3d GeometricExtents
        {
            get
            {
                if (m_vertices.Count == 0) return base.GeometricExtents;
                var pts = new Point3d[m_vertices.Count];
                for (int i = 0; i < pts.Length; i++) pts[i] = GetPoint3dAt(i);
                return ExtentsOf(pts);
            }
        }
        public override bool WorldDraw(WorldDraw wd) => wd.Geometry.Polyline(this, 0, m_closed ? NumberOfVertices : NumberOfVertices - 1);
    }
}
