// Stand-in for the Inventor API: a transient plane.
namespace Inventor
{
    internal class PlaneObject : Plane
    {
        public Point RootPoint { get; set; }
        public UnitVector Normal { get; set; }
    }
}
