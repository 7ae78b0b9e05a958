// Stand-in for the Inventor API: bodies, 1-based.
using System.Collections;
namespace Inventor
{
    public interface SurfaceBodies : IEnumerable
    {
        int Count { get; }
        SurfaceBody this[object Index] { get; }
    }
}
