// Stand-in for the Inventor API: occurrence members.
namespace Inventor
{
    public partial interface ComponentOccurrence
    {
        Matrix Transformation { get; set; }
        bool IsPatternElement { get; }
        DocumentTypeEnum DefinitionDocumentType { get; }
        AssemblyComponentDefinition Parent { get; }
        Box RangeBox { get; }
        void Delete();
        void Replace(string FileName, bool ReplaceAll);
    }
}
