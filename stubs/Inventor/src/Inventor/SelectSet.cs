// Stand-in for the Inventor API: what the user has selected in a document.
using System.Collections;

namespace Inventor
{
    public interface SelectSet : IEnumerable
    {
        int Count { get; }
        object this[int Index] { get; }
        void Select(object Entity);
        void Clear();
    }
}
