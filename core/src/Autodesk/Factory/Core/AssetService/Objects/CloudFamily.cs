namespace Autodesk.Factory.Core.AssetService.Objects
{
    /// <summary>A family of the cloud asset library; its full info may still be to download.</summary>
    public partial class CloudFamily : ServerFamily
    {
        public bool HasFullInfo { get; set; }
    }
}
