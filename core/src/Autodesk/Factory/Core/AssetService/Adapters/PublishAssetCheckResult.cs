// The product's own publish pre-check results (missing from the sources), from their callers.
namespace Autodesk.Factory.Core.AssetService.Adapters
{
    public enum PublishAssetCheckResult
    {
        IsGood,
        InvalidCategory,
        InvalidAssetName
    }
}
