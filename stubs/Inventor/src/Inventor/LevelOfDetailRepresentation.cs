// Stand-in for the Inventor API: a level of detail representation.

namespace Inventor
{
    public interface LevelOfDetailRepresentation
    {
        string Name { get; }
        LevelOfDetailEnum LevelOfDetail { get; }
    }
}
