// Stand-in for the Inventor API: the dockable windows of the host's frame.
using System.Collections;

namespace Inventor
{
    public interface DockableWindows : IEnumerable
    {
        DockableWindow Add(string ClientId, string InternalName, string Title);
    }
}
