/*
 * A WPF user control previews an asset: a viewer control shows a file given by path, and a
 * property panel bound to the view model lists a family's properties. FillAssetProperties hands a
 * family to UpdateProperties. That method may first download fuller info for a live cloud family,
 * then stores the family and rebuilds the category list. A descriptor category comes first,
 * followed by categories built from the instance property groups. The base class then initialises
 * its category and property view models, resolving group and name lookups through
 * GetPropertiesFromContext against the stored family.
 */
using Autodesk.Factory.Core;
using Autodesk.Factory.Core.AssetInstance;
using Autodesk.Factory.Core.AssetService.Adapters;
using Autodesk.Factory.Core.AssetService.Objects;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.Core.Properties;
using Autodesk.Factory.Core.Wpf.Controls;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace TelneRel
{
    /// <summary>
    /// Interaction logic for AssetPreviewView.xaml
    /// </summary>
    public partial class AssetPreviewView : UserControl
    {
        /// <summary>
        /// With this constructor no view model is assigned here, so FillAssetProperties does
        /// nothing until DataContext is set.
        /// </summary>
        public AssetPreviewView()
        {
            InitializeComponent();
        }

        public AssetPreviewView(AssetPreviewViewModel vm)
        {
            InitializeComponent();
            ViewModel = vm;
        }

        internal AssetPreviewViewModel ViewModel
        {
            // The explicit cast throws if DataContext holds an object of another type, which in
            // WPF includes one inherited from a parent element when none is set locally.
            get { return (AssetPreviewViewModel)DataContext; }
            set { DataContext = value; }
        }

        public JalranixAssetViewer.AssetViewerUserControl DwfPreviewControl
        {
            get { return assetViewer; }
        }

        public void SetPreviewPath(string dwfPath)
        {
            // A path to a file that does not exist is ignored, so the viewer keeps whatever file
            // it showed before.
            if (assetViewer != null && File.Exists(dwfPath))
            {
                assetViewer.DwfFilePath = dwfPath;
            }
        }

        public void FillAssetProperties(Family family)
        {
            // A missing view model or null family is skipped silently rather than clearing the
            // panel.
            if (ViewModel != null && family != null)
            {
                ViewModel.UpdateProperties(family);
            }
        }
    }

    public sealed class AssetPreviewViewModel : ExpandablePropertyControlViewModel
    {
        /// <summary>
        /// Passed to the base class as PaletteSettingName when the view model is constructed.
        /// </summary>
        private const string PALETTE_NAME_COLUMN_SETTING_NAME = @"AssetPreviewNameColumnWidthSettingName";
        private Family m_currentFamily;                    // note - avoid overriding (repurposing) "CurrentFamily" 
                                                           //  as this is referenced in xaml for styles on custom views 

        public AssetPreviewViewModel()
        {
            PaletteSettingName = PALETTE_NAME_COLUMN_SETTING_NAME;
        }

        /// <summary>
        /// Maps each property of a group to a string-typed entry, using invariant names as both the
        /// internal and display names and the current-culture value; a null group yields an empty
        /// list.
        /// </summary>
        private List<ExpandablePropertyControlPropertyViewModel> BuildCustomPropertyVMs(PropertyGroup group)
        {
            List<ExpandablePropertyControlPropertyViewModel> result = new List<ExpandablePropertyControlPropertyViewModel>();

            if (group == null)
            {
                return result;
            }

            foreach (var prop in group.Properties)
            {
                ExpandablePropertyControlPropertyViewModel propVm = new ExpandablePropertyControlPropertyViewModel(
                    prop.InvariantName,
                    prop.InvariantName,
                    group.InvariantName,
                    group.InvariantName,
                    prop.ValueInCurrentCulture,
                    PropertyDataType.String,
                    false);

                result.Add(propVm);
            }

            return result;
        }

        private List<ExpandablePropertyControlCategoryViewModel> BuildPropertyCategoryViewModel(Family family)
        {
            List<ExpandablePropertyControlCategoryViewModel> result = new List<ExpandablePropertyControlCategoryViewModel>();

            if (family == null)
            {
                return result;
            }

            // The resource text serves as the category name and as the descriptor entry's display
            // name.
            string descriptorCategoryName = Resource.Annotation_Descriptor_Tag;
            string family_descriptor = family.InstanceProperties.Descriptor;
            string family_descriptor_ext = family.InstanceProperties.DescriptorExt;

            // The category is added only when at least one descriptor string is non-empty; for
            // example, Descriptor "A" with an empty DescriptorExt gives a category holding one
            // entry.
            if (!string.IsNullOrEmpty(family_descriptor) || !string.IsNullOrEmpty(family_descriptor_ext))
            {
                // Family descriptor wasn't converted to a custom group in meta.yml
                // but we still need to report it in this panel
                var descriptorCat = new ExpandablePropertyControlCategoryViewModel();
                descriptorCat.CategoryName = descriptorCategoryName;

                if (!string.IsNullOrEmpty(family_descriptor))
                {
                    ExpandablePropertyControlPropertyViewModel familyDescPropVm =
                        new ExpandablePropertyControlPropertyViewModel("Descriptor", Resource.Annotation_Descriptor_Tag, "Descriptor",
                            descriptorCategoryName, family_descriptor, PropertyDataType.String, false);
                    // Descriptor entries are flagged as not supporting display in CAD, unlike the
                    // group-built entries.
                    familyDescPropVm.DisplayInCADSupported = false;

                    descriptorCat.Properties.Add(familyDescPropVm);
                }

                if (!string.IsNullOrEmpty(family_descriptor_ext))
                {
                    ExpandablePropertyControlPropertyViewModel familyDescExtPropVm =
                        new ExpandablePropertyControlPropertyViewModel("DescriptorExt", Resource.Descriptor_Ext_DisplayName, "Descriptor",
                            descriptorCategoryName, family_descriptor_ext, PropertyDataType.String, false);
                    familyDescExtPropVm.DisplayInCADSupported = false;

                    descriptorCat.Properties.Add(familyDescExtPropVm);
                }

                result.Add(descriptorCat);
            }

            // Group categories are appended only when at least one instance property group exists,
            // and always after the descriptor category, so the descriptor is listed first.
            if (family.InstanceProperties != null && family.InstanceProperties.InstancePropertyGroups != null &&
                family.InstanceProperties.InstancePropertyGroups.Count > 0)
            {
                result.AddRange(InstancePropertiesUtils.BuildCustomGroupCategoryVMs(family.InstanceProperties, true, false));
                result.AddRange(InstancePropertiesUtils.BuildDefinitionPropertyVMs(family.InstanceProperties, false));
            }

            return result;
        }

        public void UpdateProperties(Family family)
        {
            // Clearing and resetting the width come before the null check, so a null family leaves
            // an empty panel.
            PropertyCategories.Clear();

            AutoSizeWidth = 0;

            if (family == null)
            {
                return;
            }

            CloudFamily cloudFamily = family as CloudFamily;
            List<ExpandablePropertyControlCategoryViewModel> propertyCategoryVMs;

            // Only a live cloud family lacking full info triggers the download, and it is called
            // before any categories are built from the family.
            if (cloudFamily != null && !cloudFamily.HasFullInfo &&
                cloudFamily.LiveState == LiveState.Live)
            {
                //Download family info
                CloudAssetDataAdapter cloudAssetDataAdapter = cloudFamily.DataAdapter as CloudAssetDataAdapter;
                if (cloudAssetDataAdapter != null)
                {
                    cloudAssetDataAdapter.DownloadFamilyInfo(cloudFamily);
                }
            }

            m_currentFamily = family; // set first

            // Prepares the family's property evaluation before its instance properties are read
            // below.
            m_currentFamily.InitPropertiesEvaluator();

            propertyCategoryVMs = BuildPropertyCategoryViewModel(family);
            if (propertyCategoryVMs != null)
            {
                // Inserting at a rising index keeps the built order and places these categories at
                // the front of the collection.
                int insertIdx = 0;
                foreach (var catVm in propertyCategoryVMs)
                {
                    PropertyCategories.Insert(insertIdx, catVm);
                    insertIdx++;
                }
            }

            // The base initialisation runs only after the categories are in place; it can call
            // back into GetPropertiesFromContext, which reads m_currentFamily.
            InitCategoryParentViewModel();
            InitPropertyViewModels();
        }

        protected override IEnumerable<Property> GetPropertiesFromContext(string propertyGroup, string propertyName)
        {
            // Returns zero or one property: empty when no family is stored or the group and name
            // lookup finds nothing.
            List<Property> result = new List<Property>();

            if (m_currentFamily == null)
            {
                return result;
            }

            Property prop = m_currentFamily.InstanceProperties.GetPropertyByName(propertyGroup, propertyName);

            if (prop != null)
            {
                result.Add(prop);
            }

            return result;
        }
    }
}
