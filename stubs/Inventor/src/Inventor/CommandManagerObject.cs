// Stand-in for the Inventor API: the server has no user interface, so it has no commands; looking one
// up gives null.
namespace Inventor
{
    internal class CommandManagerObject : CommandManager, ControlDefinitions
    {
        public ControlDefinitions ControlDefinitions => this;
        public ControlDefinition this[object Index] => null;
    }
}
