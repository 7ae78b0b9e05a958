using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.Core.Wpf.Controls;

namespace Autodesk.Factory.Core.AssetInstance
{
    /// <summary>
    /// Builds property-palette categories from an asset's property groups: the custom groups (made
    /// by the user, PropertySetEditable) and the definition groups (fixed by the asset definition).
    /// The "Descriptor" group is left out of both; callers show the descriptor on its own.
    /// </summary>
    public static class InstancePropertiesUtils
    {
        public static List<ExpandablePropertyControlCategoryViewModel> BuildCustomGroupCategoryVMs(
            FactoryAssetInstancePropertyModel model, bool skipEmptyGroups, bool isEditable)
        {
            return BuildCategories(model, true, skipEmptyGroups, isEditable);
        }

        public static List<ExpandablePropertyControlCategoryViewModel> BuildDefinitionPropertyVMs(
            FactoryAssetInstancePropertyModel model, bool isEditable)
        {
            return BuildCategories(model, false, true, isEditable);
        }

        private static List<ExpandablePropertyControlCategoryViewModel> BuildCategories(
            FactoryAssetInstancePropertyModel model, bool customGroups, bool skipEmptyGroups, bool isEditable)
        {
            var result = new List<ExpandablePropertyControlCategoryViewModel>();
            if (model == null)
            {
                return result;
            }

            foreach (PropertyGroup group in model.InstancePropertyGroups.Where(g => g.PropertySetEditable == customGroups))
            {
                if (string.Compare(group.InvariantName, FactoryAssetInstancePropertyModel.DescriptorGroupName, StringComparison.InvariantCulture) == 0 ||
                    (skipEmptyGroups && group.Properties.Count == 0))
                {
                    continue;
                }

                var category = new ExpandablePropertyControlCategoryViewModel { CategoryName = group.InvariantName };
                foreach (Property property in group.Properties)
                {
                    category.Properties.Add(new ExpandablePropertyControlPropertyViewModel(property.InvariantName, property.InvariantName,
                        group.InvariantName, group.InvariantName, property.ValueInCurrentCulture, PropertyDataType.String, isEditable));
                }
                result.Add(category);
            }
            return result;
        }
    }
}
