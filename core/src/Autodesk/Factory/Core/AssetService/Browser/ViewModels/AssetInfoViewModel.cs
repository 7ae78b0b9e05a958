// The product's own asset view model (missing from the sources), in its plainest form: an asset under its category.
using Autodesk.Factory.Utils.Wpf.MvvmFoundation;

namespace Autodesk.Factory.Core.AssetService.Browser.ViewModels
{
    public class AssetInfoViewModel : ObservableObject
    {
        public object Parent { get; set; }
        public string Name { get; set; }
    }
}
