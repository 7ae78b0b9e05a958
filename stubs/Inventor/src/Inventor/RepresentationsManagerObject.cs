// Stand-in for the Inventor API: a definition's representations. The stand-in holds the master
// representation of each kind (every document has them), active by default.
using System.Collections;

namespace Inventor
{
    internal class RepresentationsManagerObject : RepresentationsManager
    {
        private readonly Master m_master = new Master();

        public DesignViewRepresentations DesignViewRepresentations => m_master;
        public DesignViewRepresentation ActiveDesignViewRepresentation => m_master;
        public PositionalRepresentations PositionalRepresentations => m_master;
        public PositionalRepresentation ActivePositionalRepresentation => m_master;
        public LevelOfDetailRepresentations LevelOfDetailRepresentations => m_master;
        public LevelOfDetailRepresentation ActiveLevelOfDetailRepresentation => m_master;

        private class Master : DesignViewRepresentation, PositionalRepresentation, LevelOfDetailRepresentation,
            DesignViewRepresentations, PositionalRepresentations, LevelOfDetailRepresentations
        {
            public string Name => "Master";
            public DesignViewTypeEnum DesignViewType => DesignViewTypeEnum.kMasterDesignViewType;
            bool PositionalRepresentation.Master => true;
            public LevelOfDetailEnum LevelOfDetail => LevelOfDetailEnum.kMasterLevelOfDetail;
            public int Count => 1;
            DesignViewRepresentation DesignViewRepresentations.this[object Index] => Get(Index);
            PositionalRepresentation PositionalRepresentations.this[object Index] => Get(Index);
            LevelOfDetailRepresentation LevelOfDetailRepresentations.this[object Index] => Get(Index);
            private Master Get(object index) => (index as string == Name || (index is int i && i == 1)) ? this : throw new System.ArgumentException("No representation " + index);
            public IEnumerator GetEnumerator() => new object[] { this }.GetEnumerator();
        }
    }
}
