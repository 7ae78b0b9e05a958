// Stand-in for the Inventor API: a placed component.

namespace Inventor
{
    public partial interface ComponentOccurrence
    {
        string Name { get; set; }
        ComponentOccurrencesEnumerator OccurrencePath { get; }
        ComponentOccurrence ParentOccurrence { get; }
        DocumentDescriptor ReferencedDocumentDescriptor { get; }
        bool Suppressed { get; }
        ComponentDefinition Definition { get; }
        AttributeSets AttributeSets { get; }
    }
}
