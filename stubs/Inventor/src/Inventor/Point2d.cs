// Stand-in for the Inventor API: a transient 2D point.
namespace Inventor
{
    public interface Point2d
    {
        double X { get; set; }
        double Y { get; set; }
    }
}
