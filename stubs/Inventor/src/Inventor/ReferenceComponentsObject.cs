// Stand-in for the Inventor API: a part's derived components. Adding one takes the source document (the open one of
// that name, else its file, opened unseen) and brings its bodies into the part (an assembly's: those of its placed
// components too). The part's file form keeps each derived component's source name and bodies, as the host keeps
// the derived bodies in the part.
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Inventor
{
    internal class ReferenceComponentsObject : ReferenceComponents, DerivedPartComponents, DerivedAssemblyComponents
    {
        private readonly ComponentDefinitionObject m_definition;
        private readonly List<DerivedComponentObject> m_items = new List<DerivedComponentObject>();
        internal ReferenceComponentsObject(ComponentDefinitionObject definition) { m_definition = definition; }

        public DerivedPartComponents DerivedPartComponents => this;
        public DerivedAssemblyComponents DerivedAssemblyComponents => this;

        DerivedPartUniformScaleDef DerivedPartComponents.CreateDefinition(string FullDocumentName) => new DerivedComponentObject(FullDocumentName);
        DerivedAssemblyDefinition DerivedAssemblyComponents.CreateDefinition(string FullDocumentName) => new DerivedComponentObject(FullDocumentName);
        public DerivedPartComponent Add(DerivedPartDefinition Definition) => Derive((DerivedComponentObject)Definition);
        public DerivedAssemblyComponent Add(DerivedAssemblyDefinition Definition) => Derive((DerivedComponentObject)Definition);

        private DerivedComponentObject Derive(DerivedComponentObject component)
        {
            var source = (DocumentObject)((DocumentObject)m_definition.Document).Owner.Open(component.FullDocumentName, false);
            component.Bodies.AddRange(BodiesOf(source.Definition).Select(b => new SurfaceBodyObject { IsSolid = b.IsSolid, Volume = b.Volume }));
            Keep(component);
            return component;
        }

        private static IEnumerable<SurfaceBodyObject> BodiesOf(ComponentDefinitionObject definition) => definition.FeatureList.Bodies.Items
            .Concat(definition.OccurrenceList.Items.Select(o => o.Definition).OfType<ComponentDefinitionObject>().SelectMany(BodiesOf));

        private void Keep(DerivedComponentObject component)
        {
            m_items.Add(component);
            m_definition.FeatureList.Bodies.Items.AddRange(component.Bodies);
        }

        internal IEnumerable<XElement> ToXml() => m_items.Select(c => new XElement("DerivedComponent", new XAttribute("FullDocumentName", c.FullDocumentName),
            c.Bodies.Select(b => new XElement("Body", new XAttribute("IsSolid", b.IsSolid), new XAttribute("Volume", b.Volume)))));

        internal void ReadXml(IEnumerable<XElement> elements)
        {
            foreach (XElement e in elements)
            {
                var component = new DerivedComponentObject((string)e.Attribute("FullDocumentName"));
                component.Bodies.AddRange(e.Elements("Body").Select(b => new SurfaceBodyObject { IsSolid = (bool)b.Attribute("IsSolid"), Volume = (double)b.Attribute("Volume") }));
                Keep(component);
            }
        }
    }

    /// <summary>A derived component and the definition it was made from: the source's file name and the bodies it brought.</summary>
    internal class DerivedComponentObject : DerivedPartUniformScaleDef, DerivedPartDefinition, DerivedPartComponent, DerivedAssemblyDefinition, DerivedAssemblyComponent
    {
        internal DerivedComponentObject(string fullDocumentName) { FullDocumentName = fullDocumentName; }
        internal string FullDocumentName { get; }
        internal readonly List<SurfaceBodyObject> Bodies = new List<SurfaceBodyObject>();
    }
}
