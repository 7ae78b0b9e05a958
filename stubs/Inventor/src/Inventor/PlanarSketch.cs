// Stand-in for the Inventor API: a 2D sketch of a part or assembly (only its name is kept here).
namespace Inventor
{
    public interface PlanarSketch
    {
        string Name { get; set; }
    }
}
