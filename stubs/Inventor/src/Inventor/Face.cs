// Stand-in for the Inventor API: a face of a body; its geometry is a Plane for a planar face.
namespace Inventor
{
    public interface Face
    {
        object Geometry { get; }
    }
}
