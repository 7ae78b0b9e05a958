// Stand-in for the Inventor API: the dockable windows add-ins added to the in-memory application.
using System.Collections;
using System.Collections.Generic;

namespace Inventor
{
    internal class DockableWindowsObject : DockableWindows
    {
        private readonly List<DockableWindowObject> m_windows = new List<DockableWindowObject>();

        public DockableWindow Add(string ClientId, string InternalName, string Title)
        {
            var window = new DockableWindowObject(ClientId, InternalName, Title);
            m_windows.Add(window);
            return window;
        }

        public IEnumerator GetEnumerator() => m_windows.ToArray().GetEnumerator();
    }
}
