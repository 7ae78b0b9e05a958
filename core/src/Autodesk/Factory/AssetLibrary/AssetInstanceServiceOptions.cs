/*
 * Holds one asset-instance request as values that the constructor sets once. The library's lookup
 * of a model file builds one with only the instance id, asset id and format, and the rest left
 * null. No value is checked here.
 */
using System;
using System.Collections.ObjectModel;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.FactoryApiCurrency;

namespace Autodesk.Factory.AssetLibrary
{
    /// <summary>What an asset instance is asked for: instance, family, parameter values, properties, format and target folder.</summary>
    public class AssetInstanceServiceOptions
    {
        /// <summary>
        /// Stores each argument as given, so a null dictionary, property model or folder stays
        /// null.
        /// </summary>
        public AssetInstanceServiceOptions(string instanceId, Guid assetId, ReadOnlyDictionary<string, string> parameters,
            FactoryAssetInstancePropertyModel properties, FactoryApiFormat format, string instanceFileTargetFolder, AssetNPLSModel nplsModel)
        {
            InstanceID = instanceId; AssetID = assetId; Parameters = parameters; Properties = properties;
            Format = format; InstanceFileTargetFolder = instanceFileTargetFolder; NPLSModel = nplsModel;
        }
        public string InstanceID { get; }
        public Guid AssetID { get; }
        public ReadOnlyDictionary<string, string> Parameters { get; }
        public FactoryAssetInstancePropertyModel Properties { get; }
        public FactoryApiFormat Format { get; }
        /// <summary>
        /// This is the only property with a setter, so the target folder can be assigned after
        /// construction.
        /// </summary>
        public string InstanceFileTargetFolder { get; set; }
        public AssetNPLSModel NPLSModel { get; }
    }
}
