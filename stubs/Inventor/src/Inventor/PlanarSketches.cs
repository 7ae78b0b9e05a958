// Stand-in for the Inventor API: a definition's sketches.
using System.Collections;

namespace Inventor
{
    public interface PlanarSketches : IEnumerable
    {
        int Count { get; }
    }
}
