// Stand-in for the Inventor API: makes transient points.
namespace Inventor
{
    internal class TransientGeometryObject : TransientGeometry
    {
        public Point2d CreatePoint2d(double XCoord = 0, double YCoord = 0) => new Point2dObject { X = XCoord, Y = YCoord };
    }
}
