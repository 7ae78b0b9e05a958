// Stand-in for the Inventor API: the host's user interface.
namespace Inventor
{
    public interface UserInterfaceManager
    {
        DockableWindows DockableWindows { get; }
    }
}
