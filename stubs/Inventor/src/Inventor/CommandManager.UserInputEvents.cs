// Stand-in for the Inventor API: the events of the user's input.
namespace Inventor
{
    public partial interface CommandManager
    {
        UserInputEvents UserInputEvents { get; }
    }
}
