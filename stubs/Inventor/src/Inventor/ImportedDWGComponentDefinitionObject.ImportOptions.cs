// Stand-in for the Inventor API: a DWG definition keeps its import options (the stand-in reads no
// DWG geometry, so no bodies are made from them).
namespace Inventor
{
    internal partial class ImportedDWGComponentDefinitionObject
    {
        public bool ImportSolids { get; set; }
        public bool SolidsToSinglePart { get; set; }
    }
}
