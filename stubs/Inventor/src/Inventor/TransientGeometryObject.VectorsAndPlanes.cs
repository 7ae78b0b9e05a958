// Stand-in for the Inventor API: makes vectors, unit vectors and planes.
namespace Inventor
{
    internal partial class TransientGeometryObject
    {
        public Vector CreateVector(double XCoord = 0, double YCoord = 0, double ZCoord = 0) => new VectorObject { X = XCoord, Y = YCoord, Z = ZCoord };
        public UnitVector CreateUnitVector(double XCoord = 1, double YCoord = 0, double ZCoord = 0) => new UnitVectorObject(XCoord, YCoord, ZCoord);
        public Plane CreatePlane(Point RootPoint, Vector Normal) => new PlaneObject { RootPoint = RootPoint, Normal = new UnitVectorObject(Normal.X, Normal.Y, Normal.Z) };
    }
}
