using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Autodesk.Factory.Core.Data.FactoryDataModel;

namespace Autodesk.Factory.Core.Wpf.Controls
{
    /// <summary>
    /// View model of a palette of expandable property categories. Subclasses fill PropertyCategories
    /// and say, through GetPropertiesFromContext, which properties each row stands for.
    /// </summary>
    public abstract class ExpandablePropertyControlViewModel
    {
        /// <summary>Name of the setting under which the palette keeps its name-column width.</summary>
        public string PaletteSettingName { get; set; }

        public ObservableCollection<ExpandablePropertyControlCategoryViewModel> PropertyCategories { get; } =
            new ObservableCollection<ExpandablePropertyControlCategoryViewModel>();

        /// <summary>The measured width of the name column; 0 means measure again.</summary>
        public double AutoSizeWidth { get; set; }

        /// <summary>Links each category to this view model and each row to its category.</summary>
        protected void InitCategoryParentViewModel()
        {
            foreach (ExpandablePropertyControlCategoryViewModel category in PropertyCategories)
            {
                category.Parent = this;
                foreach (ExpandablePropertyControlPropertyViewModel property in category.Properties)
                {
                    property.Category = category;
                }
            }
        }

        /// <summary>Binds each row to the properties it stands for.</summary>
        protected void InitPropertyViewModels()
        {
            foreach (ExpandablePropertyControlCategoryViewModel category in PropertyCategories)
            {
                foreach (ExpandablePropertyControlPropertyViewModel property in category.Properties)
                {
                    property.ContextProperties = GetPropertiesFromContext(property.GroupInvariantName, property.InvariantName).ToList();
                }
            }
        }

        protected abstract IEnumerable<Property> GetPropertiesFromContext(string propertyGroup, string propertyName);
    }
}
