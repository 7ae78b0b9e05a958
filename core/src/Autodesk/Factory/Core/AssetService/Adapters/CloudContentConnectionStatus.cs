namespace Autodesk.Factory.Core.AssetService.Adapters
{
    /// <summary>State of the connection to the cloud asset library.</summary>
    public enum CloudContentConnectionStatus { Offline, Initializing, Online }
}
