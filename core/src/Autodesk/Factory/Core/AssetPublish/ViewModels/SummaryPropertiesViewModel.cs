// The product's own asset property tab view model (missing from the sources), in its plainest form.
using Autodesk.Factory.Core.Data.FactoryDataModel;

namespace Autodesk.Factory.Core.AssetPublish.ViewModels
{
    public class SummaryPropertiesViewModel : PropertyGroupViewModel
    {
        public SummaryPropertiesViewModel() : base(FactoryAssetInstancePropertyModel.SummaryGroupName) { }
    }
}
