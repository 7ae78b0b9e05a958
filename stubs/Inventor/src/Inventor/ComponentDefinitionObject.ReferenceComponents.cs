// Stand-in for the Inventor API: a definition's referenced (derived) components, kept in its file form.
namespace Inventor
{
    internal partial class ComponentDefinitionObject
    {
        private ReferenceComponentsObject m_references;
        public ReferenceComponents ReferenceComponents => m_references ?? (m_references = new ReferenceComponentsObject(this));
    }
}
