// Stand-in for the Inventor API: vectors, unit vectors and planes.
namespace Inventor
{
    public partial interface TransientGeometry
    {
        Vector CreateVector(double XCoord = 0, double YCoord = 0, double ZCoord = 0);
        UnitVector CreateUnitVector(double XCoord = 1, double YCoord = 0, double ZCoord = 0);
        Plane CreatePlane(Point RootPoint, Vector Normal);
    }
}
