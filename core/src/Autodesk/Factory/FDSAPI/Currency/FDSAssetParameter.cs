// The product's own layout exchange API (missing from the sources), written from its callers.
namespace Autodesk.Factory.FDSAPI.Currency
{
    public class FDSAssetParameter : IFDSAssetParameter
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
