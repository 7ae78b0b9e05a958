// Stand-in for the Inventor API: a read-only list of host objects.
using System.Collections;

namespace Inventor
{
    public interface ObjectsEnumerator : IEnumerable
    {
        int Count { get; }
        object this[int Index] { get; }
    }
}
