// Stand-in for the Inventor API: a definition's sketches (the stand-in draws none).
using System.Collections;

namespace Inventor
{
    internal class PlanarSketchesObject : PlanarSketches
    {
        public int Count => 0;
        public IEnumerator GetEnumerator() => new object[0].GetEnumerator();
    }
}
