// Stand-in for the Inventor API: the property sets (iProperties) of a document.
using System.Collections;

namespace Inventor
{
    public interface PropertySets : IEnumerable
    {
        int Count { get; }
        PropertySet this[object Index] { get; }
        PropertySet Add(string Name, object InternalName = null);
    }
}
