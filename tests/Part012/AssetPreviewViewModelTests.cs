/*
 * Checks that updating the asset preview from a family turns each instance property group into a
 * category, in group order, with the descriptor group renamed to the descriptor annotation tag. It
 * also checks that passing null empties the categories. Group builds each group from flat
 * name/value pairs, and the single test feeds three groups to a fresh view model, then inspects
 * the categories and rows it produced.
 */
using System.Linq;
using Autodesk.Factory.Core.AssetService.Adapters;
using Autodesk.Factory.Core.AssetService.Objects;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.Core.Properties;
using TelneRel;
using Xunit;

namespace Factory.Tests.Part012
{
    public class AssetPreviewViewModelTests
    {
        private static PropertyGroup Group(string name, bool editable, params string[] nameValues)
        {
            var group = new PropertyGroup { InvariantName = name, PropertySetEditable = editable };
            for (int i = 0; i < nameValues.Length; i += 2)
            {
                group.Properties.Add(new Property { InvariantName = nameValues[i], Value = nameValues[i + 1] });
            }
            return group;
        }

        [Fact]
        public void UpdatePropertiesBuildsDescriptorThenGroupCategoriesBoundToTheFamily()
        {
            var family = new CloudFamily { LiveState = LiveState.Live, DataAdapter = new CloudAssetDataAdapter() };
            family.InstanceProperties.InstancePropertyGroups.Add(Group("Descriptor", false, "Descriptor", "Conveyor", "DescriptorExt", "Belt"));
            family.InstanceProperties.InstancePropertyGroups.Add(Group("Maintenance", true, "Owner", "Line 2"));
            family.InstanceProperties.InstancePropertyGroups.Add(Group("Summary", false, "Vendor", "Acme"));
            var vm = new AssetPreviewViewModel();

            vm.UpdateProperties(family);

            // UpdateProperties is expected to mark the family as fully loaded as a side effect of
            // building the categories.
            Assert.True(family.HasFullInfo);
            Assert.Equal(new[] { Resource.Annotation_Descriptor_Tag, "Maintenance", "Summary" }, vm.PropertyCategories.Select(c => c.CategoryName));
            var descriptorRows = vm.PropertyCategories[0].Properties;
            Assert.Equal(new[] { "Conveyor", "Belt" }, descriptorRows.Select(p => p.Value));
            // Every row of the descriptor category must report that display in CAD is not
            // supported.
            Assert.All(descriptorRows, p => Assert.False(p.DisplayInCADSupported));
            // Each row is bound to the family's own property through GetPropertiesFromContext.
            Assert.Same(family.InstanceProperties.InstancePropertyGroups[0].Properties[1], descriptorRows[1].ContextProperties.Single());
            Assert.Same(family.InstanceProperties.InstancePropertyGroups[1].Properties[0], vm.PropertyCategories[1].Properties[0].ContextProperties.Single());

            // Null must clear the categories left by the previous call rather than keep them.
            vm.UpdateProperties(null);
            Assert.Empty(vm.PropertyCategories);
        }
    }
}
