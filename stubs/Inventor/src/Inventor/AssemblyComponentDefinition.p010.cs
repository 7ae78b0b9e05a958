// Stand-in for the Inventor API: the occurrence being edited in place.
namespace Inventor
{
    public partial interface AssemblyComponentDefinition
    {
        ComponentOccurrence ActiveOccurrence { get; }
    }
}
