// Stand-in for the Inventor API: imported (non-parametric) geometry of a part.
namespace Inventor
{
    public interface NonParametricBaseFeature
    {
        bool IsComposite { get; }
        SurfaceBodies SurfaceBodies { get; }
    }
}
