// Stand-in for the Inventor API: a property set.
using System.Collections;

namespace Inventor
{
    public interface PropertySet : IEnumerable
    {
        string Name { get; }
        string InternalName { get; }
        int Count { get; }
        Property this[object Index] { get; }
        Property Add(object PropValue, object Name = null, object PropId = null);
        void Delete();
    }
}
