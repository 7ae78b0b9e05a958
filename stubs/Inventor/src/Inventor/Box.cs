// Stand-in for the Inventor API: a transient 3D box.
namespace Inventor
{
    public interface Box
    {
        Point MinPoint { get; }
        Point MaxPoint { get; }
    }
}
