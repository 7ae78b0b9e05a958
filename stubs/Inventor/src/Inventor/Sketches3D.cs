// Stand-in for the Inventor API: a part's 3D sketches, 1-based.
using System.Collections;
namespace Inventor
{
    public interface Sketches3D : IEnumerable
    {
        int Count { get; }
        Sketch3D this[object Index] { get; }
    }
}
