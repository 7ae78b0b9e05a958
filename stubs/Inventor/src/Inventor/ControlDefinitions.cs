// Stand-in for the Inventor API: the host's commands, by internal name.
namespace Inventor
{
    public partial interface ControlDefinitions
    {
        ControlDefinition this[object Index] { get; }
    }
}
