// Stand-in for the AutoCAD geometry library (Autodesk.AutoCAD.Geometry), real maths.
using System;
namespace Autodesk.AutoCAD.Geometry
{
    [Serializable]
    public partial struct Point3d : IFormattable
    {
        public Point3d(double x, double y, double z) { X = x; Y = y; Z = z; }
        public double X { get; }
        public double Y { get; }
        public double Z { get; }
        public static Point3d Origin => new Point3d(0, 0, 0);
        public Point3d TransformBy(Matrix3d m) => m.Apply(this, true);
        public double GetDistanceTo(Point3d p) => (this - p).Length;
        public Point3d Add(Vector3d v) => this + v;
        public Point2d Convert2d() => new Point2d(X, Y);
        public bool IsEqualTo(Point3d p) => (this - p).Length <= Tolerance.EqualPoint;
        public static Point3d operator +(Point3d p, Vector3d v) => new Point3d(p.X + v.X, p.Y + v.Y, p.Z + v.Z);
        public static Point3d operator -(Point3d p, Vector3d v) => new Point3d(p.X - v.X, p.Y - v.Y, p.Z - v.Z);
        public static Vector3d operator -(Point3d a, Point3d b) => new Vector3d(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        public static Point3d operator *(Point3d p, double f) => new Point3d(p.X * f, p.Y * f, p.Z * f);
        public static Point3d operator *(double f, Point3d p) => p * f;
        /// <summary>
        /// Compares coordinates exactly in this stub, unlike Point2d here and AutoCAD, whose ==
        /// accepts points that lie within the global point tolerance.
        /// </summary>
        public static bool operator ==(Point3d a, Point3d b) => a.X == b.X && a.Y == b.Y && a.Z == b.Z;
        public static bool operator !=(Point3d a, Point3d b) => !(a == b);
        public override bool Equals(object o) => o is Point3d p && p == this;
        public override int GetHashCode() => X.GetHashCode() ^ (Y.GetHashCode() * 31) ^ (Z.GetHashCode() * 17);
        public string ToString(string format, IFormatProvider provider) =>
            "(" + X.ToString(format, provider) + "," + Y.ToString(format, provider) + "," + Z.ToString(format, provider) + ")";
        public override string ToString() => ToString(null, System.Globalization.CultureInfo.InvariantCulture);
    }
}
