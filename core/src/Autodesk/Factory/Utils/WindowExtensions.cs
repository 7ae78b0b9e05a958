// The product's own window helpers (missing from the sources): a WPF dialog shown modally over the
// application's main window.
using System.Windows;

namespace Autodesk.Factory.Utils
{
    public static class WindowExtensions
    {
        public static bool? ShowDialogWithinMainWindow(this Window window)
        {
            var main = Application.Current?.MainWindow;
            if (main != null && !ReferenceEquals(main, window))
                window.Owner = main;
            return window.ShowDialog();
        }
    }
}
