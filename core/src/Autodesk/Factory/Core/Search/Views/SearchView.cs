// The product's own WPF search view (missing from the sources), in its plainest form.
using System.Windows.Controls;

namespace Autodesk.Factory.Core.Search.Views
{
    public class SearchView : UserControl
    {
    }
}
