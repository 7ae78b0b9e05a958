using System;

namespace Autodesk.Factory.Core.AssetService.Objects
{
    /// <summary>The asset data service: the families of the asset libraries.</summary>
    public partial class AssetDataService
    {
        public AssetDataSources AssetDataSources { get; } = new AssetDataSources();
    }
}
