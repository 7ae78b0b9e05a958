// Stand-in for the Inventor API: a positional representation.

namespace Inventor
{
    public interface PositionalRepresentation
    {
        string Name { get; }
        bool Master { get; }
    }
}
