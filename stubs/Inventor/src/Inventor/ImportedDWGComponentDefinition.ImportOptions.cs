// Stand-in for the Inventor API: the import options of a DWG definition: its solids brought in as
// bodies (otherwise the DWG comes in as 2D graphics), all of them into one part when asked.
namespace Inventor
{
    public partial interface ImportedDWGComponentDefinition
    {
        bool ImportSolids { get; set; }
        bool SolidsToSinglePart { get; set; }
    }
}
