// Stand-in for the Inventor API: a work point.
namespace Inventor
{
    public interface WorkPoint
    {
        Point Point { get; }
    }
}
