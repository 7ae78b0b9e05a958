// Stand-in for the Inventor API: the occurrence being edited in place, and the origin work planes.
namespace Inventor
{
    public partial interface AssemblyComponentDefinition
    {
        ComponentOccurrence ActiveOccurrence { get; }
        WorkPlanes WorkPlanes { get; }
    }
}
