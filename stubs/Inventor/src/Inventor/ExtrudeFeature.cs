// Stand-in for the Inventor API: an extrusion of a part.
namespace Inventor
{
    public interface ExtrudeFeature
    {
    }
}
