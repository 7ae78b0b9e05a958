// The product's own public API contract (missing from the sources); no member of it is called here.
namespace Autodesk.Factory.PublicAPI.Currency
{
    public interface IFactoryAPI
    {
    }
}
