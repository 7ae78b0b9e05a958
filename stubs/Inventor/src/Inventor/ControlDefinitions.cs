// Stand-in for the Inventor API: the host's commands, by internal name.
namespace Inventor
{
    public interface ControlDefinitions
    {
        ControlDefinition this[object Index] { get; }
    }
}
