// Stand-in for the Inventor API: the definition of a part.
namespace Inventor
{
    public interface PartComponentDefinition : ComponentDefinition
    {
    }
}
