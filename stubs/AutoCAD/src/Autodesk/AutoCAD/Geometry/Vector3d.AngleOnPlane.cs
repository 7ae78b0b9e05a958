// Stand-in for the AutoCAD geometry library (Autodesk.AutoCAD.Geometry), real maths.
namespace Autodesk.AutoCAD.Geometry
{
    public partial struct Vector3d
    {
        public static Vector3d operator /(Vector3d v, double f) => new Vector3d(v.X / f, v.Y / f, v.Z / f);
    }
}
namespace Autodesk.AutoCAD.Geometry
{
    public partial struct Vector3d
    {
        public double[] ToArray() => new[] { X, Y, Z };
        /// <summary>The angle (0 to 2 pi, counter-clockwise about the normal) from the plane's reference X axis to this vector projected on the plane.</summary>
        public double AngleOnPlane(Plane plane)
        {
            var n = plane.Normal;
            var x = (System.Math.Abs(n.X) < 1.0 / 64 && System.Math.Abs(n.Y) < 1.0 / 64 ? YAxis.CrossProduct(n) : ZAxis.CrossProduct(n)).GetNormal();
            var y = n.CrossProduct(x);
            double a = System.Math.Atan2(DotProduct(y), DotProduct(x));
            return a < 0 ? a + 2 * System.Math.PI : a;
        }
    }
}
