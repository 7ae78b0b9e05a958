// Stand-in for the Inventor API: assembly definition members. The occurrences are reached
// through the interface here so that they know their definition (placing needs the server).
namespace Inventor
{
    internal partial class ComponentDefinitionObject
    {
        private ImportedComponentsObject m_importedComponents;

        public object Application => ((DocumentObject)Document).Application;

        public ImportedComponents ImportedComponents => m_importedComponents ?? (m_importedComponents = new ImportedComponentsObject(this));

        ComponentOccurrences ComponentDefinition.Occurrences
        {
            get { OccurrenceList.Owner = this; return OccurrenceList; }
        }
    }
}
