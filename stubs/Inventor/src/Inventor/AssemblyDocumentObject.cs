// Stand-in for the Inventor API: an assembly document held in memory.
namespace Inventor
{
    internal class AssemblyDocumentObject : DocumentObject, AssemblyDocument
    {
        internal AssemblyDocumentObject(DocumentsObject owner, string fullFileName) : base(owner, DocumentTypeEnum.kAssemblyDocumentObject, fullFileName)
        {
        }

        public AssemblyComponentDefinition ComponentDefinition => Definition;
    }
}
