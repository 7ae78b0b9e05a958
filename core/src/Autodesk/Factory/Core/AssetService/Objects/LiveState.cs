namespace Autodesk.Factory.Core.AssetService.Objects
{
    /// <summary>Publication state of a server family.</summary>
    public enum LiveState
    {
        Live = 1,
    }
}
