// Stand-in side of the cloud asset library: no cloud can be reached here, so the connection stays offline.
namespace Autodesk.Factory.Core.AssetService.Adapters
{
    public partial class CloudAssetDataAdapter
    {
        public static CloudContentConnectionStatus CurrentConnectionStatus { get; set; } = CloudContentConnectionStatus.Offline;
    }
}
