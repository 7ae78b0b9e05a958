// Stand-in for the Inventor API: the parameters of a component definition.
using System.Collections;

namespace Inventor
{
    public interface Parameters : IEnumerable
    {
        int Count { get; }
        Parameter this[object Index] { get; }
        UserParameters UserParameters { get; }
    }
}
