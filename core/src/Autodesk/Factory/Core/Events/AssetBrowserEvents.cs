// The product's own asset browser events (missing from the sources), written from their subscriber
// (part 007's AssetBrowserEventHandler) and its raiser (the browser view, AssetBrowserView).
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

        public void RaiseDoubleClicked(object sender, BrowserEventArgs e) => DoubleClicked?.Invoke(sender, e);
        public void RaiseDragStarted(object sender, BrowserEventArgs e) => DragStarted?.Invoke(sender, e);
        public void RaisePreviewingAsset(object sender, BrowserEventArgs e) => PreviewingAsset?.Invoke(sender, e);
        public void RaiseNodeSelected(object sender, BrowserEventArgs e) => NodeSelected?.Invoke(sender, e);
        public void RaiseKeyDown(object sender, BrowserKeyEventArgs e) => OnKeyDown?.Invoke(sender, e);
    }
}
