// Stand-in for the Inventor API: a sketch of any kind (a planar sketch is one).
namespace Inventor
{
    public interface Sketch
    {
    }
}
