// Stand-in for the Inventor API: a definition's parameters.
using System.Collections;

namespace Inventor
{
    public interface Parameters : IEnumerable
    {
        ModelParameters ModelParameters { get; }
        UserParameters UserParameters { get; }
        int Count { get; }
        Parameter this[object Index] { get; }
    }
}
