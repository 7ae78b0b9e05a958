namespace Autodesk.Factory.FactoryApiCurrency.AssetLibrary
{
    /// <summary>An asset instance in one format: its root file.</summary>
    public interface IRepresentationInstance
    {
        string InstanceID { get; }
        FactoryApiFormat Format { get; }
        IRepresentationContentPiece RootContentPiece { get; }
    }
}
