// Stand-in for the Inventor API: what a part or assembly is made of (its parameters and sketches here).
namespace Inventor
{
    public interface ComponentDefinition
    {
        Parameters Parameters { get; }
        PlanarSketches Sketches { get; }
    }
}
