// The product's own browser tree node (missing from the sources), from its callers: a category of the
// publish destination tree, selectable.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Autodesk.Factory.Core.AssetService.Objects;
using Autodesk.Factory.Utils.Wpf.MvvmFoundation;

namespace Autodesk.Factory.Core.AssetService.Browser.ViewModels
{
    public class BrowserNodeViewModel : ObservableObject
    {
        private bool m_isSelected;

        public BrowserNodeViewModel(Category category)
        {
            Category = category;
            Children = new ObservableCollection<BrowserNodeViewModel>(category.SubCategories.Select(c => new BrowserNodeViewModel(c)));
        }

        public Category Category { get; }

        public string Name => Category.Name;

        public ObservableCollection<BrowserNodeViewModel> Children { get; }

        public bool IsSelected
        {
            get { return m_isSelected; }
            set { m_isSelected = value; RaisePropertyChanged(nameof(IsSelected)); }
        }

        /// <summary>This node and every node below it.</summary>
        public IEnumerable<BrowserNodeViewModel> SelfAndDescendants =>
            new[] { this }.Concat(Children.SelectMany(c => c.SelfAndDescendants));
    }
}
