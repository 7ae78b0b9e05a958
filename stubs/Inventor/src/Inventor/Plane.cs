// Stand-in for the Inventor API: a plane, by a point on it and its normal.
namespace Inventor
{
    public interface Plane
    {
        Point RootPoint { get; }
        UnitVector Normal { get; }
    }
}
