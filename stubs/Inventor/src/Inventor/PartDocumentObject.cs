// Stand-in for the Inventor API: a part document held in memory.
namespace Inventor
{
    internal class PartDocumentObject : DocumentObject, PartDocument
    {
        private readonly ComponentDefinitionObject m_definition;
        internal PartDocumentObject(DocumentsObject owner, string fullFileName)
            : base(owner, DocumentTypeEnum.kPartDocumentObject, fullFileName)
        {
            m_definition = new ComponentDefinitionObject(this);
        }
        internal override ComponentDefinitionObject Definition => m_definition;
        public PartComponentDefinition ComponentDefinition => m_definition;
    }
}
