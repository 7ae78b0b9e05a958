// Stand-in for the Inventor API: a transient 2D box.
namespace Inventor
{
    internal class Box2dObject : Box2d
    {
        public Point2d MinPoint { get; set; }
        public Point2d MaxPoint { get; set; }
    }
}
