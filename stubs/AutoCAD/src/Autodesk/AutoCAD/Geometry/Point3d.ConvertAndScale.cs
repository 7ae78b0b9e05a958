// Stand-in for the AutoCAD geometry library (Autodesk.AutoCAD.Geometry), real maths.
namespace Autodesk.AutoCAD.Geometry
{
    public partial struct Point3d
    {
        public Vector3d GetAsVector() => new Vector3d(X, Y, Z);
    }
}
namespace Autodesk.AutoCAD.Geometry
{
    public partial struct Point3d
    {
        public Point3d(double[] xyz) : this(xyz[0], xyz[1], xyz[2]) { }
        public Point3d MultiplyBy(double factor) => new Point3d(X * factor, Y * factor, Z * factor);
        public Point3d DivideBy(double factor) => new Point3d(X / factor, Y / factor, Z / factor);
    }
}
