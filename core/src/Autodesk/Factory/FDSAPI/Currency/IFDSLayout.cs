// The product's own layout exchange API (missing from the sources), written from its callers.
namespace Autodesk.Factory.FDSAPI.Currency
{
    public interface IFDSLayout
    {
        string LayoutFilePath { get; set; }

        IFDSAssetInstance[] AssetInstanceList { get; set; }
    }
}
