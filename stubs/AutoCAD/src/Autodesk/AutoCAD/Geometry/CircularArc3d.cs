// Stand-in for the AutoCAD geometry library (Autodesk.AutoCAD.Geometry), real maths.
using System;
namespace Autodesk.AutoCAD.Geometry
{
    [Serializable]
    public class CircularArc3d
    {
        public CircularArc3d(Point3d center, Vector3d normal, double radius) { Center = center; Normal = normal.GetNormal(); Radius = radius; }
        public Point3d Center { get; private set; }
        public Vector3d Normal { get; private set; }
        public double Radius { get; private set; }
        /// <summary>Moves the centre, turns the normal and scales the radius by the matrix.</summary>
        public CircularArc3d TransformBy(Matrix3d m)
        {
            var n = Normal;
            var inPlane = Math.Abs(n.X) < 0.9 ? Vector3d.XAxis.CrossProduct(n) : Vector3d.YAxis.CrossProduct(n);
            var radiusVector = inPlane.GetNormal() * Radius;
            Center = Center.TransformBy(m);
            Normal = n.TransformBy(m).GetNormal();
            Radius = radiusVector.TransformBy(m).Length;
            return this;
        }
    }
}
