// Stand-in for the Inventor API: an assembly document.

namespace Inventor
{
    public partial interface AssemblyDocument : _Document
    {
        AssemblyComponentDefinition ComponentDefinition { get; }
    }
}
