// Stand-in for the Inventor API: a definition's level of detail representations.
using System.Collections;

namespace Inventor
{
    public interface LevelOfDetailRepresentations : IEnumerable
    {
        int Count { get; }
        LevelOfDetailRepresentation this[object Index] { get; }
    }
}
