// Stand-in for the Inventor API: a transient 3D box.
namespace Inventor
{
    internal class BoxObject : Box
    {
        public Point MinPoint { get; set; }
        public Point MaxPoint { get; set; }
    }
}
