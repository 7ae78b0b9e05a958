// Stand-in for the Inventor API: a planar sketch (part 008 only passes it on).
namespace Inventor
{
    public partial interface PlanarSketch
    {
        string Name { get; set; }
    }
}
