// The product's own asset data service (missing from the sources). A
// library's families are its sub-folders, each described by a Family.xml.
using System;
using System.IO;
using Autodesk.Factory.Core.AssetService.Utility;

namespace Autodesk.Factory.Core.AssetService.Objects
{
    public partial class AssetDataService
    {
        /// <summary>
        /// Blocks until the data sources are loaded. LoadDataSources loads them before it returns, so
        /// they are loaded by the time this is called.
        /// </summary>
        public void WaitForDataSourcesLoaded()
        {
        }
    }
}
