// The product's own asset library contract (missing from the sources), from its callers: an asset's
// published model in one format (the file instances are made from).
namespace Autodesk.Factory.FactoryApiCurrency.AssetLibrary
{
    public interface IRepresentationDefinition
    {
        FactoryApiFormat Format { get; }
        IRepresentationContentPiece RootContentPiece { get; }
    }
}
