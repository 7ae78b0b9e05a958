// Stand-in for the Inventor API: the application's user interface (its dockable windows) and its events.
namespace Inventor
{
    public partial interface Application
    {
        UserInterfaceManager UserInterfaceManager { get; }
        ApplicationEvents ApplicationEvents { get; }
    }
}
