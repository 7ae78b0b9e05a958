// Stand-in for the Inventor API: a work surface (imported surfaces are shown as one).
namespace Inventor
{
    public interface WorkSurface
    {
        SurfaceBodies SurfaceBodies { get; }
        bool Translucent { get; set; }
    }
}
