// Stand-in for the Inventor API: a dockable window; it keeps the windows put in it, its title, place and visibility.
using System;
using System.Collections.Generic;

namespace Inventor
{
    internal class DockableWindowObject : DockableWindow
    {
        public DockableWindowObject(string clientId, string internalName, string title)
        {
            ClientId = clientId;
            InternalName = internalName;
            Title = title;
        }

        public string ClientId { get; }
        public string InternalName { get; }
        public string Title { get; set; }
        public List<IntPtr> Children { get; } = new List<IntPtr>();
        public bool ShowTitleBar { get; set; }
        public DockingStateEnum DockingState { get; set; } = DockingStateEnum.kFloat;
        public bool Visible { get; set; }

        public void AddChild(IntPtr hWnd) => Children.Add(hWnd);
    }
}
