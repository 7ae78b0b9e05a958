// Stand-in for the Inventor API: the host's interactive pick.
namespace Inventor
{
    public partial interface CommandManager
    {
        object Pick(SelectionFilterEnum SelectionFilter, string Prompt);
    }
}
