// Stand-in for the Inventor API: a named sketch (no sketch geometry in the stand-in).
namespace Inventor
{
    internal partial class PlanarSketchObject : PlanarSketch
    {
        public string Name { get; set; }
    }
}
