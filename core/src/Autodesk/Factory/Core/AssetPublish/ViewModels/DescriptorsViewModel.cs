// The product's own descriptor tab view model (missing from the sources), in its plainest form: the
// descriptor group, and the handler of its Advanced button (which may rewrite both descriptor texts).
using Autodesk.Factory.Core.Data.FactoryDataModel;

namespace Autodesk.Factory.Core.AssetPublish.ViewModels
{
    public delegate void DescriptorAdvancedHandler(ref string descriptorText, ref string descriptorExtText);

    public class DescriptorsViewModel : PropertyGroupViewModel
    {
        public DescriptorsViewModel() : base(FactoryAssetInstancePropertyModel.DescriptorGroupName) { }

        public DescriptorAdvancedHandler DoAdvanced { get; set; }
    }
}
