// Stand-in for the Inventor API: one named, typed value of an attribute set.

namespace Inventor
{
    public interface Attribute
    {
        string Name { get; }
        ValueTypeEnum ValueType { get; }
        object Value { get; set; }
        void Delete();
    }
}
