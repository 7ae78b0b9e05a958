// Stand-in for the Inventor API: a body of a part.
namespace Inventor
{
    public interface SurfaceBody
    {
        bool IsSolid { get; }
    }
}
