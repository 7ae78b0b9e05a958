// Stand-in for the Inventor API: a part's component definition.

namespace Inventor
{
    public partial interface PartComponentDefinition : ComponentDefinition
    {
        PartFeatures Features { get; }
    }
}
