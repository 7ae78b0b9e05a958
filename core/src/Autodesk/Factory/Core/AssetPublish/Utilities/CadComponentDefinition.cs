// The product's own view of a document's component definition for the publish (missing from the
// sources), written from its callers: representations, sketches, and the assembly definition when
// the document is an assembly.
using System;
using Inventor;

namespace Autodesk.Factory.Core.AssetPublish.Utilities
{
    public class CadComponentDefinition
    {
        private readonly ComponentDefinition m_definition;

        public CadComponentDefinition(Document document)
        {
            if (document is AssemblyDocument assembly)
            {
                AssemblyDefinition = assembly.ComponentDefinition;
                m_definition = AssemblyDefinition;
            }
            else if (document is PartDocument part)
                m_definition = part.ComponentDefinition;
            else
                throw new ArgumentException("Not a part or assembly document", nameof(document));
        }

        /// <summary>The assembly's definition; null for a part.</summary>
        public AssemblyComponentDefinition AssemblyDefinition { get; }

        public DesignViewRepresentations DesignViewRepresentations => m_definition.RepresentationsManager.DesignViewRepresentations;
        public DesignViewRepresentation ActiveDesignViewRepresentation => m_definition.RepresentationsManager.ActiveDesignViewRepresentation;
        public PositionalRepresentations PositionalRepresentations => m_definition.RepresentationsManager.PositionalRepresentations;
        public PositionalRepresentation ActivePositionalRepresentation => m_definition.RepresentationsManager.ActivePositionalRepresentation;
        public LevelOfDetailRepresentations LevelOfDetailRepresentations => m_definition.RepresentationsManager.LevelOfDetailRepresentations;
        public LevelOfDetailRepresentation ActiveLevelOfDetailRepresentation => m_definition.RepresentationsManager.ActiveLevelOfDetailRepresentation;
        public PlanarSketches Sketches => m_definition.Sketches;
    }
}
