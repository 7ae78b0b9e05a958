// Stand-in for the Inventor API: the handler a button runs when it is executed.
namespace Inventor
{
    public delegate void ButtonDefinitionSink_OnExecuteEventHandler(NameValueMap Context);
}
