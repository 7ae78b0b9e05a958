// Stand-in for the Inventor API: a button command of the host's user interface.
namespace Inventor
{
    public interface ButtonDefinition : ControlDefinition
    {
        string DisplayName { get; }
        string ClientId { get; }
        event ButtonDefinitionSink_OnExecuteEventHandler OnExecute;
    }
}
