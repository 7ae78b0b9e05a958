/*
 * Keeps the assets selected for the iLogic form editor and reacts to that form's events. Each
 * value change is pushed into the matching key parameters of every selected asset, and the assets
 * are then brought to their latest version. The first asset's document is handed back to the event
 * and recorded. Recorded files are made writable when first seen; when the form closes, dirty ones
 * are saved and all are made read-only again.
 */
using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.Core.Main;
using Autodesk.Factory.Core.Properties;
using Autodesk.Factory.FactoryHost;
using Autodesk.Factory.FileManagementSystem.Common;
using Autodesk.Factory.Utils.Wpf.MvvmFoundation;
using Autodesk.iLogic;
using Autodesk.iLogic.Core;
using global::iLogic.UiBuilderConnect;
using Inventor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace Autodesk.Factory.Common.AssetProperties.ViewModels
{
    public partial class iLogicAssetEditorViewModel : ObservableObject
    {
        public iLogicAssetEditorViewModel() { }
        /// <summary>
        /// Each get returns a new command wrapping LaunchForm.
        /// </summary>
        public ICommand LaunchiLogicForm => new RelayCommand(LaunchForm);

        private ComponentOccurrence FirstOccurrence;
        private Document AssetDocument;
        private IList<FactoryAssetInstanceModel> selectedAssets;
        /// <summary>
        /// The setter expects at least one asset. It caches the first asset's occurrence and that
        /// occurrence's definition document, which the value-change handler uses for unit
        /// conversion.
        /// </summary>
        public IList<FactoryAssetInstanceModel> SelectedAssets
        {
            get => selectedAssets;
            set
            {
                selectedAssets = value;
                FirstOccurrence = (ComponentOccurrence)selectedAssets[0].NativeObject;
                AssetDocument = (Document)FirstOccurrence.Definition.Document;
            }
        }

        #region FormIsRunningProperty
        /// <summary>
        /// Static, so the running flag is shared by all instances.
        /// </summary>
        private static bool _FormIsRunningProperty = false;
        public static bool FormIsRunning
        {
            get => _FormIsRunningProperty;
            private set => _FormIsRunningProperty = value;
        }

        #endregion FormIsRunningProperty

        #region EditedFiles
        private readonly Dictionary<string, Document> editedFiles = new Dictionary<string, Document>();
        #endregion EditedFiles
        #region HelperMethods

        private void FormEvents_FormClosing(object sender, EventArgs e)
        {
            // Files are released only when the flag is set, and the flag is cleared first, so a
            // second closing event does nothing.
            if (FormIsRunning)
            {
                FormIsRunning = false;
                ClearEditedFiles();
            }
        }

        private void FormEvents_ValuesChange(object sender, ValuesChangeEventArgs e)
        {
            #region FormParameters
            foreach (var pair in e.Parameters)
            {
                foreach (var assetInstance in SelectedAssets)
                {
                    // A form parameter with no key parameter of that name on an asset is skipped
                    // for that asset only.
                    var parameter = assetInstance.KeyParameterList.FirstOrDefault(p => p.Name == pair.Key);
                    if (parameter is null) continue;
                    // Length and Angularity values are evaluated as expressions with the
                    // document's default display length or angle units and then stored as text.
                    // Other unit types keep the form's string unchanged.
                    switch (parameter.UnitsType)
                    {
                        case "Length":
                            parameter.Value = AssetDocument.UnitsOfMeasure.GetValueFromExpression(pair.Value, UnitsTypeEnum.kDefaultDisplayLengthUnits).ToString();
                            break;
                        case "Angularity":
                            parameter.Value = AssetDocument.UnitsOfMeasure.GetValueFromExpression(pair.Value, UnitsTypeEnum.kDefaultDisplayAngleUnits).ToString();
                            break;
                        default:
                            parameter.Value = pair.Value;
                            break;
                    }
                }
            }
            foreach (var assetInstance in SelectedAssets)
            {
                Host.FactoryDataModelHandler.UpdateAssetInstanceToLatestVersion(assetInstance);
            }
            #endregion FormParameters

            // Re-read after the update so the event and the edited-file list get the first
            // occurrence's current definition document.
            AssetDocument = (Document)FirstOccurrence.Definition.Document;

            // Marks the change as handled here and names the document it affected.
            e.HandledByObserver = true;
            e.Document = AssetDocument;

            AddtoEditedFiles(AssetDocument);
        }

        private void AddtoEditedFiles(Document assetDoc)
        {
            // Keyed by full file name, so each file is made writable once until ClearEditedFiles
            // empties the list.
            if (!editedFiles.ContainsKey(assetDoc.FullFileName))
            {
                editedFiles.Add(assetDoc.FullFileName, assetDoc);
                FactoryFileManagementSystem.MakeFilesWritable(new List<string> { assetDoc.FullFileName }, "Factory Asset iLogic Control");
            }
        }

        private void ClearEditedFiles()
        {
            var paths = new List<string>();
            foreach (var item in editedFiles)
            {
                paths.Add(item.Key);
                // Dirty documents are saved before their files are made read-only again.
                if (item.Value.Dirty)
                {
                    item.Value.Save2();
                }
            }
            FactoryFileManagementSystem.MakeFilesReadonly(paths, "Factory Asset iLogic Control");
            editedFiles.Clear();
        }
        #endregion HelperMethods 
    }
}
