// The product's own families downloader callback (missing from the sources). Part 007's glue only
// holds it in GCHandles; it is never invoked in the sources.
using System;

namespace Autodesk.Factory.Core.AssetService.Utility
{
    public delegate void FamiliesDownloaderHandler(object sender, EventArgs e);
}
