// Stand-in for the AutoCAD geometry library: the translation part of a matrix.
namespace Autodesk.AutoCAD.Geometry
{
    public partial struct Matrix3d
    {
        public Vector3d Translation => new Vector3d(this[0, 3], this[1, 3], this[2, 3]);
    }
}
