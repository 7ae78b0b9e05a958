// Stand-in for the Inventor API: the occurrences of an assembly.
using System.Collections;

namespace Inventor
{
    public partial interface ComponentOccurrences : IEnumerable
    {
        int Count { get; }
        ComponentOccurrence this[int Index] { get; }
    }
}
