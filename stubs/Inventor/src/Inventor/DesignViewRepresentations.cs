// Stand-in for the Inventor API: a definition's design view representations.
using System.Collections;

namespace Inventor
{
    public interface DesignViewRepresentations : IEnumerable
    {
        int Count { get; }
        DesignViewRepresentation this[object Index] { get; }
    }
}
