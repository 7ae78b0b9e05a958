// Stand-in for the Inventor API: one property of a property set.

namespace Inventor
{
    public interface Property
    {
        string Name { get; }
        object Value { get; set; }
        void Delete();
    }
}
