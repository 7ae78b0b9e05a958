// Stand-in for the Inventor API: the host's command manager.
namespace Inventor
{
    public partial interface CommandManager
    {
        ControlDefinitions ControlDefinitions { get; }
    }
}
