// Stand-in for the Inventor API: a dockable window of the host's frame.
using System;

namespace Inventor
{
    public interface DockableWindow
    {
        void AddChild(IntPtr hWnd);
        bool ShowTitleBar { get; set; }
        DockingStateEnum DockingState { get; set; }
        bool Visible { get; set; }
    }
}
