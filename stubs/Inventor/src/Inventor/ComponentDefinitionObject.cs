// Stand-in for the Inventor API: the definition of a part or assembly document, held in memory.
using System.Xml.Linq;

namespace Inventor
{
    internal partial class ComponentDefinitionObject : PartComponentDefinition, AssemblyComponentDefinition
    {
        internal ComponentDefinitionObject(DocumentObject document) { Document = document; SketchesHeld.Parameters = ParameterList; }

        internal readonly ParametersObject ParameterList = new ParametersObject();
        internal readonly FeaturesObject FeatureList = new FeaturesObject();
        internal readonly ComponentOccurrencesObject OccurrenceList = new ComponentOccurrencesObject();

        public Parameters Parameters => ParameterList;
        public AttributeSets AttributeSets { get; } = new AttributeSetsObject();
        public BIMComponent BIMComponent { get; } = new BIMComponentObject();
        public PointClouds PointClouds { get; } = new PointCloudsObject();
        public ComponentOccurrences Occurrences => OccurrenceList;
        public object Document { get; }
        public RepresentationsManager RepresentationsManager { get; } = new RepresentationsManagerObject();
        internal readonly PlanarSketchesObject SketchesHeld = new PlanarSketchesObject();
        public PlanarSketches Sketches => SketchesHeld;
        PartFeatures PartComponentDefinition.Features => FeatureList;
        AssemblyFeatures AssemblyComponentDefinition.Features => FeatureList;

        /// <summary>
        /// Inventor saves documents in its own binary format; this stub keeps a definition as XML,
        /// with its coordinate systems, parameters, features, attribute sets, sketches and derived
        /// components.
        /// </summary>
        internal XElement ToXml() => new XElement("ComponentDefinition", UserCoordinateSystemsHeld.ToXml(), ParameterList.ToXml(), FeatureList.ToXml(), ((AttributeSetsObject)AttributeSets).ToXml(),
            SketchesHeld.Items.ConvertAll(k => k.ToXml()), m_references?.ToXml());

        internal void ReadXml(XElement e)
        {
            if (e == null) return;
            UserCoordinateSystemsHeld.ReadXml(e.Elements("UserCoordinateSystem"));
            ParameterList.ReadXml(e.Element("Parameters"));
            FeatureList.ReadXml(e.Element("ClientFeatures"));
            ((AttributeSetsObject)AttributeSets).ReadXml(e.Element("AttributeSets"));
            foreach (XElement k in e.Elements("Sketch"))
                SketchesHeld.Items.Add(PlanarSketchObject.FromXml(k, ParameterList));
            ((ReferenceComponentsObject)ReferenceComponents).ReadXml(e.Elements("DerivedComponent"));
        }
    }
}
