// Stand-in for the Inventor API: an occurrence's view of an object of its definition; the imported
// component it was made from.
namespace Inventor
{
    public partial interface ComponentOccurrence
    {
        bool HasAssociativeImportedComponent { get; }
        ImportedComponent ImportedComponent { get; }
        Asset Appearance { get; set; }
    }
}
