// The product's own annotation search view model (missing from the sources), in its plainest form:
// the search text and its results, which ClearState empties; Search lists the families of the
// registered libraries that match the text.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Autodesk.Factory.Core.AssetService.Objects;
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

        /// <summary>Lists the families of the registered libraries whose name or display name holds the search text (case ignored).</summary>
        public void Search()
        {
            Results.Clear();
            foreach (Family family in AssetDataService.GetAllAssetLibraries().SelectMany(l => Families(new Category(l.Path))))
            {
                if (Holds(family.Name) || Holds(family.DisplayName))
                    Results.Add(family);
            }
        }

        private bool Holds(string name) => name != null && name.IndexOf(SearchText, StringComparison.CurrentCultureIgnoreCase) >= 0;

        private static IEnumerable<Family> Families(Category category) => category.Families.Concat(category.SubCategories.SelectMany(Families));
    }
}
