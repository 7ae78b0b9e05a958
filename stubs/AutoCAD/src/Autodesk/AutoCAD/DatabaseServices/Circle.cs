// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
using System;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;
namespace Autodesk.AutoCAD.DatabaseServices
{
    [Serializable]
    public class Circle : Curve
    {
        public Circle() { Normal = Vector3d.ZAxis; }
        public Circle(Point3d center, Vector3d normal, double radius) { Center = center; Normal = normal.GetNormal(); Radius = radius; }
        public Point3d Center { get; set; }
        public Vector3d Normal { get; set; }
        public double Radius { get; set; }
        public override Point3d StartPoint => Center + InPlaneX * Radius;
        public override Point3d EndPoint => StartPoint;
        internal Vector3d InPlaneX => Math.Abs(Normal.X) < 1.0 / 64 && Math.Abs(Normal.Y) < 1.0 / 64
            ? Vector3d.YAxis.CrossProduct(Normal).GetNormal() : Vector3d.ZAxis.CrossProduct(Normal).GetNormal();
        public override Extents3d GeometricExtents
        {
            get
            {
                // Half-size of a circle's box along each axis: r * sqrt(1 - n_i^2).
                var n = Normal;
                var d = new Vector3d(Radius * Math.Sqrt(Math.Max(0, 1 - n.X * n.X)), Radius * Math.Sqrt(Math.Max(0, 1 - n.Y * n.Y)), Radius * Math.Sqrt(Math.Max(0, 1 - n.Z * n.Z)));
                return ExtentsOf(Center - d, Center + d);
            }
        }
        public override bool WorldDraw(WorldDraw wd) => wd.Geometry.Circle(Center, Radius, Normal);
    }
}
