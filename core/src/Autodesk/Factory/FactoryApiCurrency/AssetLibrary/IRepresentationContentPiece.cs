namespace Autodesk.Factory.FactoryApiCurrency.AssetLibrary
{
    /// <summary>A file of an asset representation.</summary>
    public interface IRepresentationContentPiece
    {
        string AbsolutePath { get; }
    }
}
