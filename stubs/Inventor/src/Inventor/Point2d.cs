// Stand-in for the Inventor API: a 2D point (internal length units, cm).
namespace Inventor
{
    public interface Point2d
    {
        double X { get; set; }
        double Y { get; set; }
    }
}
