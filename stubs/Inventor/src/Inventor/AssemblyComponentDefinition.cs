// Stand-in for the Inventor API: an assembly's component definition.

namespace Inventor
{
    public partial interface AssemblyComponentDefinition : ComponentDefinition
    {
        AssemblyFeatures Features { get; }
    }
}
