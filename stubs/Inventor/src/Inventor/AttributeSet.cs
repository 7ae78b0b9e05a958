// Stand-in for the Inventor API: a named set of attributes.
using System.Collections;

namespace Inventor
{
    public partial interface AttributeSet : IEnumerable
    {
        string Name { get; }
        int Count { get; }
        Attribute this[object Index] { get; }
        Attribute Add(string AttributeName, ValueTypeEnum ValueType, object Value);
        bool get_NameIsUsed(string AttributeName);
        void Delete();
    }
}
