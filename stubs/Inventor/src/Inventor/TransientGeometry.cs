// Stand-in for the Inventor API: factory of transient geometry.
namespace Inventor
{
    public interface TransientGeometry
    {
        Point2d CreatePoint2d(double XCoord = 0, double YCoord = 0);
    }
}
