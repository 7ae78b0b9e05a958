// The product's own asset filter kinds (missing from the sources), from their callers.
namespace Autodesk.Factory.Core.AssetService.Objects
{
    public enum AssetDataFilter
    {
        All,
        InventorDesignFiles,
        AutoCADDesignFiles
    }
}
