// Stand-in for the Inventor API: the events of the user's input (InventorServerClass.UserSelect raises them).
namespace Inventor
{
    internal partial class CommandManagerObject
    {
        public UserInputEvents UserInputEvents { get; } = new UserInputEventsObject();
    }
}
