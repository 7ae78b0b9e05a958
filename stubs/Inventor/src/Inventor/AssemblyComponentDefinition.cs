// Stand-in for the Inventor API: the definition of an assembly.
namespace Inventor
{
    public interface AssemblyComponentDefinition : ComponentDefinition
    {
    }
}
