// The product's own asset property (tag) dialog view model (missing from the sources), in its plainest
// form: the instance whose properties are edited.
using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.Utils.Wpf.MvvmFoundation;

namespace Autodesk.Factory.Core.Wpf.Controls
{
    public class AssetPropertyDialogViewModel : ObservableObject
    {
        public FactoryAssetInstanceModel AssetInstance { get; set; }
    }
}
