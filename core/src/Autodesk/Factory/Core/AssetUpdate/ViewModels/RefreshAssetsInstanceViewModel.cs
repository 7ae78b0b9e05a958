// The product's own refresh-assets view model (missing from the sources), written from its callers:
// one asset instance of the layout.
using System.Collections.Generic;
using Autodesk.Factory.Core.Data.FactoryDataModel;

namespace Autodesk.Factory.Core.AssetUpdate.ViewModels
{
    public class RefreshAssetsInstanceViewModel
    {
        public RefreshAssetsInstanceViewModel(FactoryAssetInstanceModel instance, bool isInTopLayout, bool isOutOfDate)
        {
            InstanceModel = instance;
            IsInTopLayout = isInTopLayout;
            IsOutOfDate = isOutOfDate;
        }

        public FactoryAssetInstanceModel InstanceModel { get; }

        public bool IsInTopLayout { get; }

        public bool IsOutOfDate { get; set; }

        /// <summary>The host objects from the top layout down to the instance (here the instance alone).</summary>
        public List<object> OccurrencePath => new List<object> { InstanceModel.NativeObject };
    }
}
