// Stand-in for the Inventor API: the factory of transient geometry objects.
namespace Inventor
{
    public partial interface TransientGeometry
    {
        Matrix CreateMatrix();
        Point CreatePoint(double XCoord = 0, double YCoord = 0, double ZCoord = 0);
        Point2d CreatePoint2d(double XCoord = 0, double YCoord = 0);
        Box2d CreateBox2d();
    }
}
