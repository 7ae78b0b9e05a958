// Stand-in for the Inventor API: the definition an imported component is made from.
namespace Inventor
{
    public interface ImportedComponentDefinition
    {
    }
}
