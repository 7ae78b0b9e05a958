// Stand-in for the AutoCAD geometry library (Autodesk.AutoCAD.Geometry), real maths.
namespace Autodesk.AutoCAD.Geometry
{
    public partial struct Matrix3d
    {
        /// <summary>The 16 entries, row by row.</summary>
        public double[] ToArray() => m == null ? new double[16] : (double[])m.Clone();
        public Vector3d Translation => new Vector3d(this[0, 3], this[1, 3], this[2, 3]);
        public CoordinateSystem3d CoordinateSystem3d =>
            new CoordinateSystem3d(new Point3d(this[0, 3], this[1, 3], this[2, 3]), new Vector3d(this[0, 0], this[1, 0], this[2, 0]),
                new Vector3d(this[0, 1], this[1, 1], this[2, 1]));
    }
}
