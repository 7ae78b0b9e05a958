// The product's own layout exchange API (missing from the sources), written from its callers.
namespace Autodesk.Factory.FDSAPI.Currency
{
    public interface IFDSAssetParameter
    {
        string Name { get; set; }
        string Value { get; set; }
    }
}
