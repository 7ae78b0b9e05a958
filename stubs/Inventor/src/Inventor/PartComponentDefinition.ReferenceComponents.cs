// Stand-in for the Inventor API: a part's referenced (derived) components.
namespace Inventor
{
    public partial interface PartComponentDefinition
    {
        ReferenceComponents ReferenceComponents { get; }
    }
}
