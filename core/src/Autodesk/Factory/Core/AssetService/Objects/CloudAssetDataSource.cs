// The product's own cloud asset source (missing from the sources), from its callers: the cloud
// library cannot be reached here, so it has no categories to browse.
using Autodesk.Factory.Core.AssetService.Adapters;

namespace Autodesk.Factory.Core.AssetService.Objects
{
    public class CloudAssetDataSource : AssetDataSource
    {
        public CloudAssetDataSource(CloudAssetDataAdapter dataAdapter, bool isDefault)
            : base(DataSourceType.FCS, dataAdapter, isDefault)
        {
        }

        public override Category RootCategory => null;
    }
}
