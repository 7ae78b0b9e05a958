// The product's own WPF key parameter control (missing from the sources), in its plainest form: its
// view model is its DataContext.
using System.Windows.Controls;

namespace Autodesk.Factory.Core.Wpf.Controls
{
    public class KeyParameterControl : UserControl
    {
        public KeyParameterPaletteViewModel ViewModel
        {
            get => DataContext as KeyParameterPaletteViewModel;
            set => DataContext = value;
        }
    }
}
