// Stand-in for the Inventor API: an imported component.
namespace Inventor
{
    public interface ImportedComponent
    {
        ImportedComponentDefinition Definition { get; }
        AttributeSets AttributeSets { get; }
        void Delete();
    }
}
