// Stand-in for the Inventor API: a point of a sketch.
namespace Inventor
{
    public interface SketchPoint
    {
        Point Geometry3d { get; }
    }
}
