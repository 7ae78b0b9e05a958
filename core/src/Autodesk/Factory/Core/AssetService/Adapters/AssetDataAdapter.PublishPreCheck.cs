// The product's own asset data adapter (missing from the sources): the checks made before an asset
// is published into the adapter's library, and how a failed check is told.
using System.IO;
using System.Windows;
using Autodesk.Factory.Core.Main;

namespace Autodesk.Factory.Core.AssetService.Adapters
{
    public abstract partial class AssetDataAdapter
    {
        /// <summary>A category and a file-name-safe asset name are needed.</summary>
        public virtual PublishAssetCheckResult PreCheckPublishAsset(string categoryPath, string assetName, string connectorClassPath)
        {
            if (string.IsNullOrWhiteSpace(categoryPath))
                return PublishAssetCheckResult.InvalidCategory;
            if (string.IsNullOrWhiteSpace(assetName) || assetName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                return PublishAssetCheckResult.InvalidAssetName;
            return PublishAssetCheckResult.IsGood;
        }

        public virtual void ShowPreCheckResult(PublishAssetCheckResult result)
        {
            string message = result == PublishAssetCheckResult.InvalidCategory
                ? "The target category is not a folder of the asset library."
                : "The asset name is empty or holds characters a file name cannot hold.";
            FactoryCore.DialogService.ShowMessageBox(this, message, "Publish Asset", MessageBoxButton.OK, MessageBoxImage.Warning);
        }
    }
}
