// The product's own asset category view model (missing from the sources), in its plainest form.
using Autodesk.Factory.Utils.Wpf.MvvmFoundation;

namespace Autodesk.Factory.Core.AssetService.Browser.ViewModels
{
    public class CategoryViewModel : ObservableObject
    {
        public string Name { get; set; }
    }
}
