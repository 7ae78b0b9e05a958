// Stand-in for the Inventor API: assembly definition members.
namespace Inventor
{
    public partial interface AssemblyComponentDefinition
    {
        object Application { get; }
        ImportedComponents ImportedComponents { get; }
    }
}
