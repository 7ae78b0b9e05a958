// Stand-in for the Inventor API: an assembly's component definition.

namespace Inventor
{
    public interface AssemblyComponentDefinition : ComponentDefinition
    {
        AssemblyFeatures Features { get; }
    }
}
