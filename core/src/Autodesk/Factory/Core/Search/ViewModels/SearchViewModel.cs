// The product's own annotation search view model (missing from the sources), in its plainest form:
// the search text and its results, which ClearState empties.
using System.Collections.ObjectModel;
using Autodesk.Factory.Utils.Wpf.MvvmFoundation;

namespace Autodesk.Factory.Core.Search.ViewModels
{
    public class SearchViewModel : ObservableObject
    {
        public string SearchText { get; set; } = string.Empty;
        public ObservableCollection<object> Results { get; } = new ObservableCollection<object>();

        public void ClearState()
        {
            SearchText = string.Empty;
            Results.Clear();
            RaisePropertyChanged(nameof(SearchText));
        }
    }
}
