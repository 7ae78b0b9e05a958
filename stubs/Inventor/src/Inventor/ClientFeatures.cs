// Stand-in for the Inventor API: the client features of a definition.
using System.Collections;

namespace Inventor
{
    public interface ClientFeatures : IEnumerable
    {
        int Count { get; }
        ClientFeature this[object Index] { get; }
    }
}
