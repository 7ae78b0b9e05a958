// Stand-in for the Inventor API: copying a sketch's contents into another sketch.
namespace Inventor
{
    public partial interface PlanarSketch
    {
        void CopyContentsTo(Sketch TargetSketch);
    }
}
