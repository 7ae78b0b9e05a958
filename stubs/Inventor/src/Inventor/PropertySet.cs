// Stand-in for the Inventor API: a named set of properties of a document.
using System.Collections;

namespace Inventor
{
    public interface PropertySet : IEnumerable
    {
        string Name { get; }
        int Count { get; }
        Property this[object Index] { get; }
        Property Add(object PropertyValue, object Name = null, object PropId = null);
        void Delete();
    }
}
