// Stand-in for the Inventor API: an occurrence path.
using System.Collections;

namespace Inventor
{
    public interface ComponentOccurrencesEnumerator : IEnumerable
    {
        int Count { get; }
        ComponentOccurrence this[int Index] { get; }
    }
}
