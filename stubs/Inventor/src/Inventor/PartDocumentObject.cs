// Stand-in for the Inventor API: a part document held in memory.
namespace Inventor
{
    internal class PartDocumentObject : DocumentObject, PartDocument
    {
        internal PartDocumentObject(DocumentsObject owner, string fullFileName) : base(owner, DocumentTypeEnum.kPartDocumentObject, fullFileName)
        {
        }

        public PartComponentDefinition ComponentDefinition => Definition;
    }
}
