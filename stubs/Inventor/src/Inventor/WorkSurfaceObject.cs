// Stand-in for the Inventor API: a work surface over surface bodies.
namespace Inventor
{
    internal class WorkSurfaceObject : WorkSurface
    {
        internal readonly SurfaceBodiesObject Bodies = new SurfaceBodiesObject();
        public SurfaceBodies SurfaceBodies => Bodies;
        public bool Translucent { get; set; } = true;
    }
}
