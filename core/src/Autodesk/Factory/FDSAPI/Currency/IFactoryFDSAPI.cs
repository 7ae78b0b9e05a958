// The product's own layout exchange API (missing from the sources), written from its callers.
namespace Autodesk.Factory.FDSAPI.Currency
{
    /// <summary>Reads a host layout document as a flat layout and writes a changed layout back.</summary>
    public interface IFactoryFDSAPI
    {
        IFDSLayout GetLayoutModel(object document);

        void UpdateLayout(IFDSLayout layout, object document);
    }
}
