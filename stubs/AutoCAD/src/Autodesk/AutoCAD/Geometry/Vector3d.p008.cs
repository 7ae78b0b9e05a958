// Stand-in for the AutoCAD geometry library: a vector as an array.
namespace Autodesk.AutoCAD.Geometry
{
    public partial struct Vector3d
    {
        public double[] ToArray() => new[] { X, Y, Z };
    }
}
