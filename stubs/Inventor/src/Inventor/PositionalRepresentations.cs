// Stand-in for the Inventor API: a definition's positional representations.
using System.Collections;

namespace Inventor
{
    public interface PositionalRepresentations : IEnumerable
    {
        int Count { get; }
        PositionalRepresentation this[object Index] { get; }
    }
}
