// The product's own asset browser key event data (missing from the sources): the key pressed in the
// browser, whose tree sends keys to its selected node.
using System;
using System.Windows.Forms;

namespace Autodesk.Factory.Core.Events
{
    public class BrowserKeyEventArgs : EventArgs
    {
        public BrowserKeyEventArgs(Keys keyCode) { KeyCode = keyCode; }

        public Keys KeyCode { get; }
    }
}
