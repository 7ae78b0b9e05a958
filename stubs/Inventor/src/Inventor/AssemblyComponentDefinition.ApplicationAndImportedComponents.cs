// Stand-in for the Inventor API: assembly definition members that part 003 uses.
namespace Inventor
{
    public partial interface AssemblyComponentDefinition
    {
        object Application { get; }
        ImportedComponents ImportedComponents { get; }
    }
}
