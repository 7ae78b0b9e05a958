// Stand-in for the Inventor API: an imported DWG component held in memory (its origin is the DWG's, so none is given).
namespace Inventor
{
    internal partial class ImportedDWGComponentObject : ImportedDWGComponent
    {
        private readonly ImportedComponentsObject m_owner;

        internal ImportedDWGComponentObject(ImportedComponentsObject owner, ImportedDWGComponentDefinitionObject definition, object application)
        {
            m_owner = owner; Definition = definition; Application = application;
        }

        public ImportedDWGComponentDefinition Definition { get; }
        ImportedComponentDefinition ImportedComponent.Definition => Definition;
        public object Application { get; }
        public AttributeSets AttributeSets { get; } = new AttributeSetsObject();
        public bool Visible { get; set; } = true;
        public Box2d Crop { get; set; }
        public object Origin => null;
        public void Delete() => m_owner.Items.Remove(this);
    }
}
