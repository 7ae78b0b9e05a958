// Stand-in for the AutoCAD geometry library (Autodesk.AutoCAD.Geometry), real maths.
namespace Autodesk.AutoCAD.Geometry
{
    /// <summary>An origin and three axes (Z is X cross Y).</summary>
    public struct CoordinateSystem3d
    {
        public CoordinateSystem3d(Point3d origin, Vector3d xAxis, Vector3d yAxis) { Origin = origin; Xaxis = xAxis; Yaxis = yAxis; }
        public Point3d Origin { get; }
        public Vector3d Xaxis { get; }
        public Vector3d Yaxis { get; }
        public Vector3d Zaxis => Xaxis.CrossProduct(Yaxis);
    }
}
