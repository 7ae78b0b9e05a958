// Stand-in for the Inventor API: the definition of an imported DWG (its file and placement).
namespace Inventor
{
    public partial interface ImportedDWGComponentDefinition : ImportedComponentDefinition
    {
        string FullFileName { get; }
        Matrix Transformation { get; set; }
    }
}
