// Stand-in for the Inventor API: a transient 2D box.
namespace Inventor
{
    public interface Box2d
    {
        Point2d MinPoint { get; set; }
        Point2d MaxPoint { get; set; }
    }
}
