// Stand-in for the Inventor API: a part's work surfaces.
using System.Collections;
namespace Inventor
{
    public interface WorkSurfaces : IEnumerable
    {
        int Count { get; }
    }
}
