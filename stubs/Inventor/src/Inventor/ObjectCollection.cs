// Stand-in for the Inventor API: a list of host objects.
using System.Collections;

namespace Inventor
{
    public interface ObjectCollection : IEnumerable
    {
        int Count { get; }
        object this[int Index] { get; }
        void Add(object Entity);
        void Clear();
    }
}
