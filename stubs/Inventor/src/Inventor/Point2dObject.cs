// Stand-in for the Inventor API: a transient 2D point.
namespace Inventor
{
    internal class Point2dObject : Point2d
    {
        public double X { get; set; }
        public double Y { get; set; }
    }
}
