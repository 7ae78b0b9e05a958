// The product's own sync helpers (missing from the sources): the download part 003 calls before a sync.
using System;
using System.Linq;
using Autodesk.Factory.Core.AssetService.Adapters;
using Autodesk.Factory.Core.AssetService.Objects;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.Core.Main;

namespace Autodesk.Factory.Core.FDMUtils
{
    public static partial class FDMSyncUtils
    {
        /// <summary>
        /// Fetches the full info of the cloud families that the model's assets use and that are
        /// not yet downloaded, so their instances can be placed.
        /// </summary>
        public static void DownloadMissingServerFamilyAssets(FactoryModel factoryModel)
        {
            FactoryLayoutModel layout = factoryModel == null ? null : factoryModel.GetLayoutModel();
            if (layout == null || layout.AssetInstanceList == null)
                return;
            foreach (string assetId in layout.AssetInstanceList.Where(a => a.Recipe != null).Select(a => a.Recipe.AssetID).Distinct())
            {
                Guid id;
                if (!Guid.TryParse(assetId, out id))
                    continue;
                CloudFamily family = FactoryCore.AssetDataService.SearchResult(id) as CloudFamily;
                CloudAssetDataAdapter adapter = family == null ? null : family.DataAdapter as CloudAssetDataAdapter;
                if (adapter != null && !family.HasFullInfo)
                    adapter.DownloadFamilyInfo(family);
            }
        }
    }
}
