// Stand-in for the Inventor API: makes extrusions; a join adds the profile area times the distance to the part's solid body
// (made by the first join), a new-body extrusion makes a body of its own.
using System;
using System.Collections.Generic;
namespace Inventor
{
    internal class ExtrudeFeaturesObject : ExtrudeFeatures
    {
        private readonly FeaturesObject m_features;
        private readonly List<ExtrudeFeatureObject> m_items = new List<ExtrudeFeatureObject>();
        internal ExtrudeFeaturesObject(FeaturesObject features) { m_features = features; }

        public int Count => m_items.Count;

        public ExtrudeDefinition CreateExtrudeDefinition(Profile Profile, PartFeatureOperationEnum Operation) =>
            new ExtrudeDefinitionObject((ProfileObject)Profile, Operation);

        public ExtrudeFeature Add(ExtrudeDefinition Definition)
        {
            var definition = (ExtrudeDefinitionObject)Definition;
            if (definition.Distance <= 0)
                throw new ArgumentException("An extrusion needs a positive distance.");
            if (definition.Operation != PartFeatureOperationEnum.kJoinOperation && definition.Operation != PartFeatureOperationEnum.kNewBodyOperation)
                throw new NotSupportedException("The Inventor stand-in makes join and new-body extrusions only.");
            var feature = new ExtrudeFeatureObject(definition.Profile.Area * definition.Distance);
            SurfaceBodiesObject bodies = m_features.Bodies;
            if (definition.Operation == PartFeatureOperationEnum.kJoinOperation && bodies.Items.Count > 0)
                bodies.Items[0].Volume += feature.Volume;
            else
                bodies.Items.Add(new SurfaceBodyObject { IsSolid = true, Volume = feature.Volume });
            m_items.Add(feature);
            return feature;
        }
    }
}
