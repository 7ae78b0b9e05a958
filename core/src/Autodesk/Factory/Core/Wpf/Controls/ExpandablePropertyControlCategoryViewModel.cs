using System.Collections.ObjectModel;

namespace Autodesk.Factory.Core.Wpf.Controls
{
    /// <summary>One expandable category of property rows.</summary>
    public class ExpandablePropertyControlCategoryViewModel
    {
        public string CategoryName { get; set; }

        public ObservableCollection<ExpandablePropertyControlPropertyViewModel> Properties { get; } =
            new ObservableCollection<ExpandablePropertyControlPropertyViewModel>();

        /// <summary>The control view model that holds this category (set by InitCategoryParentViewModel).</summary>
        public ExpandablePropertyControlViewModel Parent { get; internal set; }
    }
}
