// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
using System;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;
namespace Autodesk.AutoCAD.DatabaseServices
{
    [Serializable]
    public partial class Line : Curve
    {
        private Point3d m_start, m_end;
        public Line() { }
        public Line(Point3d start, Point3d end) { m_start = start; m_end = end; }
        public override Point3d StartPoint => m_start;
        public override Point3d EndPoint => m_end;
        /// <summary>
        /// Fixed at the Z axis with no setter, unlike AutoCAD's settable Line.Normal.
        /// </summary>
        public Vector3d Normal => Vector3d.ZAxis;
        public override Extents3d GeometricExtents => ExtentsOf(m_start, m_end);
        public override bool WorldDraw(WorldDraw wd) => wd.Geometry.Polyline(new Point3dCollection { m_start, m_end }, Normal, IntPtr.Zero);
    }
}
