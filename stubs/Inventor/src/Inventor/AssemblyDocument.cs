// Stand-in for the Inventor API: an assembly document.

namespace Inventor
{
    public interface AssemblyDocument : _Document
    {
        AssemblyComponentDefinition ComponentDefinition { get; }
    }
}
