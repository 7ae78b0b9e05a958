using System;
using System.Collections.Generic;
using Autodesk.Factory.FactoryApiCurrency;

namespace Autodesk.Factory.Core.AssetInstance
{
    /// <summary>What one asset instance is made from: the asset's family, its model file, the format,
    /// the parameter values and the folder the instance file goes to.</summary>
    public partial class AssetInstanceOptions
    {
        public Guid FamilyId { get; set; }
        public FactoryApiFormat InstanceType { get; set; }
        public string AssetFilePath { get; set; }
        public string InstanceFileTargetFolder { get; set; }
        public List<AssetInstanceParameter> Parameters { get; set; } = new List<AssetInstanceParameter>();
        public AssetInstanceNWCOption NWCOption { get; set; } = new AssetInstanceNWCOption();
    }
}
