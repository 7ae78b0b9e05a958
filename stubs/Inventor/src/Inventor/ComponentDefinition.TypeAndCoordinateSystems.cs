// Stand-in for the Inventor API: the kind of a component definition; its user coordinate systems.
namespace Inventor
{
    public partial interface ComponentDefinition
    {
        ObjectTypeEnum Type { get; }
        UserCoordinateSystems UserCoordinateSystems { get; }
    }
}
