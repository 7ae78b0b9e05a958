// Stand-in for the Inventor API: an imported component.
namespace Inventor
{
    public partial interface ImportedComponent
    {
        ImportedComponentDefinition Definition { get; }
        AttributeSets AttributeSets { get; }
        void Delete();
    }
}
