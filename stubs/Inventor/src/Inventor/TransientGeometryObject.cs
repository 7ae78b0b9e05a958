// Stand-in for the Inventor API: the transient geometry factory and its simple objects.
namespace Inventor
{
    internal partial class TransientGeometryObject : TransientGeometry
    {
        public Matrix CreateMatrix() => new MatrixObject();
        public Point CreatePoint(double XCoord = 0, double YCoord = 0, double ZCoord = 0) => new PointObject { X = XCoord, Y = YCoord, Z = ZCoord };
        public Point2d CreatePoint2d(double XCoord = 0, double YCoord = 0) => new Point2dObject { X = XCoord, Y = YCoord };
        public Box2d CreateBox2d() => new Box2dObject { MinPoint = new Point2dObject(), MaxPoint = new Point2dObject() };
    }
}
