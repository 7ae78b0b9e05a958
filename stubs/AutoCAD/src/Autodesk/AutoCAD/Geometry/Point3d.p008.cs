// Stand-in for the AutoCAD geometry library: a point from an array of its three coordinates.
namespace Autodesk.AutoCAD.Geometry
{
    public partial struct Point3d
    {
        public Point3d(double[] xyz) : this(xyz[0], xyz[1], xyz[2]) { }
    }
}
