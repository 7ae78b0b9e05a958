// Stand-in for the Inventor API: a command of the host's user interface.
namespace Inventor
{
    public interface ControlDefinition
    {
        string InternalName { get; }
        void Execute();
    }
}
