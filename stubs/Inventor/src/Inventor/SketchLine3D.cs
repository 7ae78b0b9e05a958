// Stand-in for the Inventor API: a line of a 3D sketch.
namespace Inventor
{
    public interface SketchLine3D
    {
    }
}
