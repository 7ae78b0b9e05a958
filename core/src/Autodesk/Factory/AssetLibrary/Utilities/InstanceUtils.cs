// The product's own asset-instance helpers of the library (missing from the sources), from their callers.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using Autodesk.Factory.Collections;
using Autodesk.Factory.Core.AssetInstance;
using Autodesk.Factory.Core.AssetService.Objects;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.Core.Dwg;
using Autodesk.Factory.FactoryApiCurrency;
using Autodesk.Factory.FactoryApiCurrency.AssetLibrary;

namespace Autodesk.Factory.AssetLibrary.Utilities
{
    public static class InstanceUtils
    {
        /// <summary>The options one instance is made from.</summary>
        public static AssetInstanceOptions ConstructInstanceOptions(Family family, Guid assetId, FactoryApiFormat format, string assetFilePath,
            string dwgInstantiatorFile, string instanceFileTargetFolder, SerializableDictionary<string, string> parameters,
            FactoryAssetInstancePropertyModel properties, Publish2dDWGOptions publish2dDWGOptions, AssetNPLSModel nplsModel)
        {
            return new AssetInstanceOptions
            {
                FamilyId = assetId,
                InstanceType = format,
                AssetFilePath = assetFilePath,
                DwgInstantiatorFile = dwgInstantiatorFile,
                InstanceFileTargetFolder = instanceFileTargetFolder,
                Parameters = (parameters ?? new SerializableDictionary<string, string>()).Select(p => new AssetInstanceParameter { Name = p.Key, Value = p.Value }).ToList(),
                InstanceProperties = properties,
                Publish2dDWGOptions = publish2dDWGOptions,
                NPLSModel = nplsModel
            };
        }

        /// <summary>Makes the instances with the given maker, the options split into one batch per processor;
        /// the results keep the options' order. The batches run one after another: the maker drives the host's
        /// API, which runs its calls one at a time, and equal requests of two batches share one file.</summary>
        public static IList<IRepresentationInstance> CreateAssetInstanceParallel(List<AssetInstanceOptions> options,
            Func<List<AssetInstanceOptions>, List<IRepresentationInstance>> create)
        {
            int size = Math.Max(1, (options.Count + Environment.ProcessorCount - 1) / Environment.ProcessorCount);
            List<List<AssetInstanceOptions>> batches = options.Select((o, i) => new { o, i }).GroupBy(x => x.i / size)
                .Select(g => g.Select(x => x.o).ToList()).ToList();
            var results = new List<IRepresentationInstance>[batches.Count];
            for (int b = 0; b < batches.Count; b++)
                results[b] = create(batches[b]);
            return results.SelectMany(r => r).ToList();
        }

        /// <summary>The instance made at that file (its format from the file's extension).</summary>
        public static IRepresentationInstance ConstructAssetInstance(Guid familyId, ReadOnlyDictionary<string, string> parameters,
            string instanceFilePath, List<string> otherFiles)
        {
            FactoryApiFormat format = string.Equals(Path.GetExtension(instanceFilePath), ".dwg", StringComparison.OrdinalIgnoreCase)
                ? FactoryApiWellKnownFormats.DWGFormat : FactoryApiWellKnownFormats.InventorFormat;
            return new LocalRepresentationInstance(Path.GetFileNameWithoutExtension(instanceFilePath), format, instanceFilePath);
        }
    }
}
