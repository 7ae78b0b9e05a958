// Stand-in for the Inventor API: the stand-in's sketches lie in the model's XY plane and hold no splines.
using System.Collections;

namespace Inventor
{
    internal partial class PlanarSketchObject
    {
        public Matrix ModelToSketchTransform => new MatrixObject();
        public IEnumerable SketchControlPointSplines => new SketchControlPointSpline[0];
    }
}
