// Stand-in for the Inventor API: a definition's representations and the active ones.

namespace Inventor
{
    public interface RepresentationsManager
    {
        DesignViewRepresentations DesignViewRepresentations { get; }
        DesignViewRepresentation ActiveDesignViewRepresentation { get; }
        PositionalRepresentations PositionalRepresentations { get; }
        PositionalRepresentation ActivePositionalRepresentation { get; }
        LevelOfDetailRepresentations LevelOfDetailRepresentations { get; }
        LevelOfDetailRepresentation ActiveLevelOfDetailRepresentation { get; }
    }
}
