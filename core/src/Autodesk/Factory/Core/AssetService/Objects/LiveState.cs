namespace Autodesk.Factory.Core.AssetService.Objects
{
    /// <summary>Publication state of a server family.</summary>
    public enum LiveState
    {
        Live = 1,
        // Published and live, but new since the library was last read (its files are local already).
        NewLive = 2,
    }
}
