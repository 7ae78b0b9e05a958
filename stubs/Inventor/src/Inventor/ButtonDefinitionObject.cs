// Stand-in for the Inventor API: a button added by an add-in; executing it runs its OnExecute handlers.
namespace Inventor
{
    internal class ButtonDefinitionObject : ButtonDefinition
    {
        public ButtonDefinitionObject(string displayName, string internalName, string clientId)
        {
            DisplayName = displayName;
            InternalName = internalName;
            ClientId = clientId;
        }

        public string DisplayName { get; }
        public string InternalName { get; }
        public string ClientId { get; }

        public event ButtonDefinitionSink_OnExecuteEventHandler OnExecute;

        public void Execute()
        {
            OnExecute?.Invoke(new NameValueMapObject());
        }
    }
}
