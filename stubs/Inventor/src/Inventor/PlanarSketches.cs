// Stand-in for the Inventor API: the sketches of a component definition.
using System.Collections;

namespace Inventor
{
    public interface PlanarSketches : IEnumerable
    {
        int Count { get; }
        PlanarSketch this[object Index] { get; }
        PlanarSketch Add(object PlanarEntity, bool UseFaceEdges = false);
    }
}
