using System;
using System.IO;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.Core.Main;

namespace Autodesk.Factory.Core.FDMUtils
{
    /// <summary>Helpers of the sync between the hosts' layouts.</summary>
    public static class FDMSyncUtils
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
        /// Makes sure the families of the model's asset instances are at hand. Families come from the
        /// local asset libraries; a family none of them holds would come from the cloud library,
        /// which cannot be reached here, so it stays missing (its instances are skipped on placement).
        /// </summary>
        public static void DownloadMissingServerFamilyAssets(FactoryModel factoryModel)
        {
            var layout = factoryModel?.GetLayoutModel();
            if (layout == null) return;
            foreach (var instance in layout.AssetInstanceList)
                if (Guid.TryParse(instance.Recipe?.AssetID, out var id) && FactoryCore.AssetDataService.SearchResult(id) == null)
                    System.Diagnostics.Trace.WriteLine("Asset family not in the local libraries: " + id);
        }
    }
}
