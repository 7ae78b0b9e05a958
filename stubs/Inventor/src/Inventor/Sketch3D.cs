// Stand-in for the Inventor API: a 3D sketch.
namespace Inventor
{
    public interface Sketch3D
    {
        SketchEntities3D SketchEntities3D { get; }
    }
}
