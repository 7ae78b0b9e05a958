using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Factory.Core.AssetService.Objects;
using Autodesk.Factory.Core.Main;
using Autodesk.Factory.FactoryApiCurrency;
using Autodesk.Factory.FactoryApiCurrency.AssetLibrary;

namespace Autodesk.Factory.AssetLibrary
{
    public static partial class Library
    {
        /// <summary>The design host's instance generator (the host hands it in at start); null without one.</summary>
        public static IInstanceGenerator InstanceGenerator { get; set; }

        /// <summary>Formats made from the asset's Inventor model (the model itself and its DWG).</summary>
        public static bool IsInventorDerivedFormat(FactoryApiFormat format) =>
            format != null && (format.Type == FactoryApiWellKnownFormats.InventorFormat.Type || format.Type == FactoryApiWellKnownFormats.DWGFormat.Type);

        /// <summary>The asset's model file of that format in its library folder: for the Inventor format the
        /// family's component file, for the others the file GetAssetInstances finds; null when the family or
        /// the file is missing.</summary>
        public static IRepresentationDefinition GetAssetRepresentationDefinition(Guid assetId, FactoryApiFormat format)
        {
            if (format != null && format.Type == FactoryApiWellKnownFormats.InventorFormat.Type)
            {
                Family family = FactoryCore.AssetDataService.SearchResult(assetId);
                string component = family == null ? null : family.ComponentFilePath;
                return component != null && File.Exists(component) ? new LocalRepresentationDefinition(format, component) : null;
            }
            string instanceId = assetId.ToString();
            IDictionary<string, IRepresentationInstance> found = GetAssetInstances(new List<AssetInstanceServiceOptions>
            {
                new AssetInstanceServiceOptions(instanceId, assetId, null, null, format, null, null)
            });
            IRepresentationInstance file;
            return found.TryGetValue(instanceId, out file) && file.RootContentPiece != null ? new LocalRepresentationDefinition(format, file.RootContentPiece.AbsolutePath) : null;
        }

        /// <summary>Where instance files of a format go when the caller names no folder.</summary>
        public static string GetDefaultInstanceFolder(FactoryApiFormat format) =>
            Path.Combine(FactoryCoreSettings.FactorySuiteAppDataPath, "AssetInstances", format.Type);
    }
}
