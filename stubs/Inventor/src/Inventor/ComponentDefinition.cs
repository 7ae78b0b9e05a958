// Stand-in for the Inventor API: the component definition of a part or assembly.

namespace Inventor
{
    public partial interface ComponentDefinition
    {
        Parameters Parameters { get; }
        AttributeSets AttributeSets { get; }
        BIMComponent BIMComponent { get; }
        PointClouds PointClouds { get; }
        ComponentOccurrences Occurrences { get; }
        object Document { get; }
        RepresentationsManager RepresentationsManager { get; }
        PlanarSketches Sketches { get; }
    }
}
