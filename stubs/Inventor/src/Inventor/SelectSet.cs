// Stand-in for the Inventor API: what the user has selected in a document.
using System.Collections;

namespace Inventor
{
    public interface SelectSet : IEnumerable
    {
        int Count { get; }
        void Select(object Entity);
        void Clear();
    }
}
