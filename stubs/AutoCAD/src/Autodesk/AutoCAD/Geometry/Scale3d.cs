// Stand-in for the AutoCAD geometry library (Autodesk.AutoCAD.Geometry), real maths.
using System;
namespace Autodesk.AutoCAD.Geometry
{
    [Serializable]
    public struct Scale3d
    {
        public Scale3d(double factor) : this(factor, factor, factor) { }
        public Scale3d(double x, double y, double z) { X = x; Y = y; Z = z; }
        public double X { get; }
        public double Y { get; }
        public double Z { get; }
        public static Scale3d operator *(Scale3d s, double f) => new Scale3d(s.X * f, s.Y * f, s.Z * f);
        public override string ToString() => "(" + X + "," + Y + "," + Z + ")";
    }
}
