// The product's own cloud adapter: whether a family of the cloud library is shared.
using Autodesk.Factory.Core.AssetService.Objects;

namespace Autodesk.Factory.Core.AssetService.Adapters
{
    public partial class CloudAssetDataAdapter
    {
        public bool IsShared(ServerFamily family) => family.Shared;
    }
}
