// Stand-in for the AutoCAD geometry library (Autodesk.AutoCAD.Geometry), real maths.
namespace Autodesk.AutoCAD.Geometry
{
    public partial struct Point3d
    {
        public Vector3d GetAsVector() => new Vector3d(X, Y, Z);
    }
}
