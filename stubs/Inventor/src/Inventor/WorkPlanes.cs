// Stand-in for the Inventor API: a definition's work planes, 1-based.
using System.Collections;
namespace Inventor
{
    public interface WorkPlanes : IEnumerable
    {
        int Count { get; }
        WorkPlane this[object Index] { get; }
    }
}
