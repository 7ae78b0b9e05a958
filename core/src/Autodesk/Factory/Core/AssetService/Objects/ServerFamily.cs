using Autodesk.Factory.Core.AssetService.Adapters;

namespace Autodesk.Factory.Core.AssetService.Objects
{
    /// <summary>A family kept on a server, reached through its data adapter.</summary>
    public partial class ServerFamily : Family
    {
        public LiveState LiveState { get; set; }

        public AssetDataAdapter DataAdapter { get; set; }
    }
}
