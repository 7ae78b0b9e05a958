// Stand-in for the Inventor API: the in-memory application's user interface.
namespace Inventor
{
    internal class UserInterfaceManagerObject : UserInterfaceManager
    {
        public DockableWindows DockableWindows { get; } = new DockableWindowsObject();
    }
}
