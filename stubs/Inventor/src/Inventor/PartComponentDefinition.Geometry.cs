// Stand-in for the Inventor API: a part's origin planes, bodies, mass properties, 3D sketches and work surfaces.
namespace Inventor
{
    public partial interface PartComponentDefinition
    {
        WorkPlanes WorkPlanes { get; }
        SurfaceBodies SurfaceBodies { get; }
        MassProperties MassProperties { get; }
        Sketches3D Sketches3D { get; }
        WorkSurfaces WorkSurfaces { get; }
    }
}
