// Stand-in for the Inventor API: the host's command manager; it holds only the commands add-ins add,
// so looking up any other command gives null.
namespace Inventor
{
    internal partial class CommandManagerObject : CommandManager, ControlDefinitions
    {
        public ControlDefinitions ControlDefinitions => this;
        public ControlDefinition this[object Index] => Find(Index);
    }
}
