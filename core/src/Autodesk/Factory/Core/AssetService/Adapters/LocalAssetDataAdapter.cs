// The product's own local asset library adapter (missing from the sources): a library kept in a
// folder, one sub-folder per asset under its category folders.
using System.IO;
using Autodesk.Factory.Core.AssetService.Objects;

namespace Autodesk.Factory.Core.AssetService.Adapters
{
    public class LocalAssetDataAdapter : AssetDataAdapter
    {
        public LocalAssetDataAdapter(string rootPath)
        {
            RootPath = rootPath;
        }

        public string RootPath { get; }

        /// <summary>The category must be a folder of this library (made on publish if missing).</summary>
        public override PublishAssetCheckResult PreCheckPublishAsset(string categoryPath, string assetName, string connectorClassPath)
        {
            PublishAssetCheckResult result = base.PreCheckPublishAsset(categoryPath, assetName, connectorClassPath);
            if (result != PublishAssetCheckResult.IsGood)
                return result;
            string root = Path.GetFullPath(RootPath).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string category = Path.GetFullPath(categoryPath).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return category.StartsWith(root, System.StringComparison.OrdinalIgnoreCase) ? PublishAssetCheckResult.IsGood : PublishAssetCheckResult.InvalidCategory;
        }
    }
}
