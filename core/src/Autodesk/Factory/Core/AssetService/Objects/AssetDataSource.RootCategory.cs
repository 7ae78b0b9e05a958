using Autodesk.Factory.Core.AssetService.Adapters;

namespace Autodesk.Factory.Core.AssetService.Objects
{
    public partial class AssetDataSource
    {
        /// <summary>The top category of a folder library; null for a source without a folder.</summary>
        public virtual Category RootCategory
        {
            get
            {
                LocalAssetDataAdapter local = DataAdapter as LocalAssetDataAdapter;
                return local == null ? null : new Category(local.RootPath);
            }
        }
    }
}
