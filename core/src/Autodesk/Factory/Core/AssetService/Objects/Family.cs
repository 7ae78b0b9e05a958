using Autodesk.Factory.Core.Data.FactoryDataModel;

namespace Autodesk.Factory.Core.AssetService.Objects
{
    /// <summary>An asset family of the asset library.</summary>
    public partial class Family
    {
        public FactoryAssetInstancePropertyModel InstanceProperties { get; set; } = new FactoryAssetInstancePropertyModel();

        /// <summary>
        /// Prepares the instance properties for reading. Their values are plain values (this family
        /// holds no parameters for expressions to refer to), so an empty property model is all that
        /// may need making.
        /// </summary>
        public void InitPropertiesEvaluator()
        {
            if (InstanceProperties == null)
            {
                InstanceProperties = new FactoryAssetInstancePropertyModel();
            }
        }
    }
}
