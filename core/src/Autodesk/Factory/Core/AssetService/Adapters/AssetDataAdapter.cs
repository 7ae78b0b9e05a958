namespace Autodesk.Factory.Core.AssetService.Adapters
{
    /// <summary>Base of the adapters through which families of one asset source are read.</summary>
    public abstract partial class AssetDataAdapter
    {
    }
}
