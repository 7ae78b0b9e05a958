using Autodesk.Factory.Core.AssetService.Objects;

namespace Autodesk.Factory.Core.Main
{
    public static partial class FactoryCore
    {
        /// <summary>The asset data service of the host (the local asset libraries).</summary>
        public static AssetDataService AssetDataService { get; set; } = new AssetDataService();
    }
}
