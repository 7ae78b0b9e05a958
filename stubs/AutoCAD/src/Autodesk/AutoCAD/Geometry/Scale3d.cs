// Stand-in for the AutoCAD geometry library: scale factors along X, Y and Z.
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
    }
}
