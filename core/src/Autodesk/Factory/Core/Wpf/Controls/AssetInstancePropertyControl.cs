// The product's own WPF asset property control (missing from the sources), in its plainest form: its
// view model is its DataContext.
using System.Windows.Controls;

namespace Autodesk.Factory.Core.Wpf.Controls
{
    public class AssetInstancePropertyControl : UserControl
    {
        public InstancePropertyPaletteViewModel ViewModel
        {
            get => DataContext as InstancePropertyPaletteViewModel;
            set => DataContext = value;
        }
    }
}
