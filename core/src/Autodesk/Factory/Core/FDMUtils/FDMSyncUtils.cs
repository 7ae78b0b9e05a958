// The product's own sync helpers (missing from the sources): the download part 003 calls before a
// sync, and the helpers of the sync between the hosts' layouts (part 002).
using System;
using System.IO;
using System.Linq;
using Autodesk.Factory.Core.AssetService.Adapters;
using Autodesk.Factory.Core.AssetService.Objects;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.Core.Main;

namespace Autodesk.Factory.Core.FDMUtils
{
    public static partial class FDMSyncUtils
    {
        private const string NonFactorySuffix = "_NonFactory3D";

        /// <summary>AutoCAD writes point-cloud item GUIDs bare; Inventor with braces in upper case. Anything else passes as it is.</summary>
        public static string ConvertAutoCADGuidToInventor(string guid) =>
            Guid.TryParse(guid, out var g) ? g.ToString("B").ToUpperInvariant() : guid;

        public static string ConvertInventorGuidToAutoCAD(string guid) =>
            Guid.TryParse(guid, out var g) ? g.ToString("D") : guid;

        /// <summary>The drawing of the layout's non-factory 3D content, beside the layout: "name_NonFactory3D.dwg".</summary>
        public static string GenerateNonFactoryDwgName(string layoutFileName) =>
            Path.Combine(Path.GetDirectoryName(layoutFileName) ?? string.Empty, Path.GetFileNameWithoutExtension(layoutFileName) + NonFactorySuffix + ".dwg");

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
