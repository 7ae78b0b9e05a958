// Stand-in for the Inventor API: the kind of a component definition.
namespace Inventor
{
    public partial interface ComponentDefinition
    {
        ObjectTypeEnum Type { get; }
    }
}
