namespace Autodesk.Factory.Core.Data.FactoryDataModel
{
    /// <summary>The properties an asset carries into its instances.</summary>
    public class AssetPropertiesDataModel
    {
        public FactoryAssetInstancePropertyModel InstancePropertiesDataModel { get; set; } = new FactoryAssetInstancePropertyModel();
    }
}
