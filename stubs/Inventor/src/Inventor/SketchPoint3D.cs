// Stand-in for the Inventor API: a point of a 3D sketch.
namespace Inventor
{
    public interface SketchPoint3D
    {
    }
}
