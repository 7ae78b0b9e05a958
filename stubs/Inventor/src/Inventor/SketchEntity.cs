// Stand-in for the Inventor API: a curve or point of a planar sketch.
using System.Collections;

namespace Inventor
{
    public interface SketchEntity
    {
        ObjectTypeEnum Type { get; }
        bool HasReferenceComponent { get; }
        PlanarSketch Parent { get; }
        IEnumerable Constraints { get; }
        void Delete();
    }
}
