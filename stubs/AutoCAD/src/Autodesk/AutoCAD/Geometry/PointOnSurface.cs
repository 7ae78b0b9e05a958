// Stand-in for the AutoCAD geometry library (Autodesk.AutoCAD.Geometry), real maths.
namespace Autodesk.AutoCAD.Geometry
{
    public class PointOnSurface
    {
        private readonly Point3d m_point;
        public PointOnSurface(Point3d point) { m_point = point; }
        public Point3d GetPoint() => m_point;
    }
}
