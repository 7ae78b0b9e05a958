using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.Core.Dwg;

namespace Autodesk.Factory.Core.AssetInstance
{
    public partial class AssetInstanceOptions
    {
        /// <summary>Make the instance file again even when one with these values exists (the family asks
        /// for a newer release than the one it was made with).</summary>
        public bool GenerateNewInstance { get; set; }

        /// <summary>The drawing that instantiates the DWG format (null for other formats).</summary>
        public string DwgInstantiatorFile { get; set; }

        public FactoryAssetInstancePropertyModel InstanceProperties { get; set; }

        public Publish2dDWGOptions Publish2dDWGOptions { get; set; }

        public AssetNPLSModel NPLSModel { get; set; }
    }
}
