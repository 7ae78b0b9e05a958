// Stand-in for the Inventor API: a part document.

namespace Inventor
{
    public interface PartDocument : _Document
    {
        PartComponentDefinition ComponentDefinition { get; }
    }
}
