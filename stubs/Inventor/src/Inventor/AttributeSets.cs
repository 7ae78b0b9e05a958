// Stand-in for the Inventor API: the attribute sets of an object.
using System.Collections;

namespace Inventor
{
    public partial interface AttributeSets : IEnumerable
    {
        int Count { get; }
        AttributeSet this[object Index] { get; }
        AttributeSet Add(string AttributeSetName, bool CopyWithOwner = false);
        bool get_NameIsUsed(string AttributeSetName);
    }
}
