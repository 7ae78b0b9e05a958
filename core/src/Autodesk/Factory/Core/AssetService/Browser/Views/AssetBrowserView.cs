// The product's own WPF view (missing from the sources), in its plainest form: an empty user control
// shown through its DataContext.
using System.Windows.Controls;

namespace Autodesk.Factory.Core.AssetService.Browser.Views
{
    public class AssetBrowserView : UserControl
    {
    }
}
