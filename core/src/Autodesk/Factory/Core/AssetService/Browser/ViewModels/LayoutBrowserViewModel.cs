// The product's own layout browser view model (missing from the sources), in its plainest form: the
// font the browser shows its items in.
using System.Windows.Media;
using Autodesk.Factory.Utils.Wpf.MvvmFoundation;

namespace Autodesk.Factory.Core.AssetService.Browser.ViewModels
{
    public class LayoutBrowserViewModel : ObservableObject
    {
        public FontFamily Font { get; set; }

        /// <summary>Tells the view that Font changed.</summary>
        public void UpdateFontFamily() => RaisePropertyChanged(nameof(Font));
    }
}
