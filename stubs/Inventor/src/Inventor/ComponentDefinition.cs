// Stand-in for the Inventor API: what a part or assembly is made of (only its parameters here).
namespace Inventor
{
    public interface ComponentDefinition
    {
        Parameters Parameters { get; }
    }
}
