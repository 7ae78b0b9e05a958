// Stand-in for the AutoCAD geometry library (Autodesk.AutoCAD.Geometry), real maths.
using System;
namespace Autodesk.AutoCAD.Geometry
{
    [Serializable]
    public struct Vector2d
    {
        public Vector2d(double x, double y) { X = x; Y = y; }
        public double X { get; }
        public double Y { get; }
        public double Length => Math.Sqrt(X * X + Y * Y);
        public double Angle { get { var a = Math.Atan2(Y, X); return a < 0 ? a + 2 * Math.PI : a; } }
        public Vector2d GetNormal() { var l = Length; return l == 0 ? this : new Vector2d(X / l, Y / l); }
        public Vector2d GetPerpendicularVector() => new Vector2d(-Y, X);
        public double DotProduct(Vector2d v) => X * v.X + Y * v.Y;
        public double GetAngleTo(Vector2d v) => Math.Abs(Math.Atan2(X * v.Y - Y * v.X, DotProduct(v)));
        public Vector2d MultiplyBy(double f) => this * f;
        /// <summary>
        /// Uses a fixed 1e-10 in this stub, whereas AutoCAD compares vectors within the
        /// equal-vector tolerance, whose global default is 1e-12.
        /// </summary>
        public bool IsEqualTo(Vector2d v) => (this - v).Length <= 1e-10;
        public static Vector2d operator +(Vector2d a, Vector2d b) => new Vector2d(a.X + b.X, a.Y + b.Y);
        public static Vector2d operator -(Vector2d a, Vector2d b) => new Vector2d(a.X - b.X, a.Y - b.Y);
        public static Vector2d operator -(Vector2d a) => new Vector2d(-a.X, -a.Y);
        public static Vector2d operator *(Vector2d v, double f) => new Vector2d(v.X * f, v.Y * f);
        public static Vector2d operator *(double f, Vector2d v) => v * f;
        public static bool operator ==(Vector2d a, Vector2d b) => a.IsEqualTo(b);
        public static bool operator !=(Vector2d a, Vector2d b) => !(a == b);
        public override bool Equals(object o) => o is Vector2d v && v == this;
        public override int GetHashCode() => Math.Round(X, 8).GetHashCode() ^ (Math.Round(Y, 8).GetHashCode() * 31);
    }
}
