// Stand-in for the Inventor API: the entities of a 3D sketch.
using System.Collections;
namespace Inventor
{
    public interface SketchEntities3D : IEnumerable
    {
        int Count { get; }
    }
}
