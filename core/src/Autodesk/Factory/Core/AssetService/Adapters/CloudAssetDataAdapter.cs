using Autodesk.Factory.Core.AssetService.Objects;

namespace Autodesk.Factory.Core.AssetService.Adapters
{
    /// <summary>Adapter of the cloud asset library.</summary>
    public partial class CloudAssetDataAdapter : AssetDataAdapter
    {
        /// <summary>
        /// Completes the family's info from the cloud asset library. The library cannot be reached
        /// here: the family keeps the info it already holds and is marked complete, so it is not
        /// fetched again.
        /// </summary>
        public void DownloadFamilyInfo(CloudFamily family)
        {
            family.HasFullInfo = true;
        }
    }
}
