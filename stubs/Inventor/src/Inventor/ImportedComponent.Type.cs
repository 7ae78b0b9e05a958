// Stand-in for the Inventor API: the kind of an imported component.
namespace Inventor
{
    public partial interface ImportedComponent
    {
        ObjectTypeEnum Type { get; }
    }
}
