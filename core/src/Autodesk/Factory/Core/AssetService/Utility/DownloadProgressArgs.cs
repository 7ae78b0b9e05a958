// The product's own download progress event data (missing from the sources). Part 007's glue only
// holds EventHandler<DownloadProgressArgs> delegates in GCHandles; no member is read in the sources.
using System;

namespace Autodesk.Factory.Core.AssetService.Utility
{
    public class DownloadProgressArgs : EventArgs
    {
    }
}
