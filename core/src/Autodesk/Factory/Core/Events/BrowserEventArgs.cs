// The product's own asset browser event data (missing from the sources), written from its callers:
// the browser node an event is about (a Family for an asset, any other object for a folder).
using System;

namespace Autodesk.Factory.Core.Events
{
    public class BrowserEventArgs : EventArgs
    {
        public BrowserEventArgs(object dataObject) { DataObject = dataObject; }

        public object DataObject { get; }
    }
}
