// The product's own asset browser events (missing from the sources), written from their subscriber
// (part 007's AssetBrowserEventHandler). The browser view that raises them is not in the sources.
using System;

namespace Autodesk.Factory.Core.Events
{
    public class AssetBrowserEvents
    {
        public event EventHandler<BrowserEventArgs> DoubleClicked;
        public event EventHandler<BrowserEventArgs> DragStarted;
        public event EventHandler<BrowserEventArgs> PreviewingAsset;
        public event EventHandler<BrowserEventArgs> NodeSelected;
        public event EventHandler<BrowserKeyEventArgs> OnKeyDown;
    }
}
