// Stand-in for the Inventor API: an assembly document held in memory.
namespace Inventor
{
    internal partial class AssemblyDocumentObject : DocumentObject, AssemblyDocument
    {
        private readonly ComponentDefinitionObject m_definition;
        internal AssemblyDocumentObject(DocumentsObject owner, string fullFileName)
            : base(owner, DocumentTypeEnum.kAssemblyDocumentObject, fullFileName)
        {
            m_definition = new ComponentDefinitionObject(this);
        }
        internal override ComponentDefinitionObject Definition => m_definition;
        public AssemblyComponentDefinition ComponentDefinition => m_definition;
    }
}
