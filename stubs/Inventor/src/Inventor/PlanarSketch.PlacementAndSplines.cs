// Stand-in for the Inventor API: a sketch's placement in the model and its control-point splines.
using System.Collections;

namespace Inventor
{
    public partial interface PlanarSketch
    {
        Matrix ModelToSketchTransform { get; }
        IEnumerable SketchControlPointSplines { get; }
    }
}
