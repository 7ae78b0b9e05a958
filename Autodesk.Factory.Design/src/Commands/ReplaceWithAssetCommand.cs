/*
 * Replaces selected component occurrences with instances of a chosen asset family. SetOccurrences
 * keeps only the ComponentOccurrence items of a selection and builds a fresh SelectAssetViewModel,
 * enabling parameter copying when at least one of them is a factory asset; ShowDialog shows the
 * asset picker bound to that view model. ExecuteRequest stores the copy-parameters choice in the
 * settings and downloads a cloud family if needed. For each kept occurrence it then finds or
 * creates the asset instance model, adds it to the factory data model and swaps the occurrence.
 * The floor Z for new instance positions comes from the GetFloorZPosition delegate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Inventor;
using InventorFactoryUtility;
using Autodesk.Factory.Core.Wpf.Dialogs;
using Autodesk.Factory.Core.AssetBrowser.Views;
using Autodesk.Factory.Core.AssetBrowser.ViewModels;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.FactoryHost;
using Autodesk.Factory.Core.Main;
using Autodesk.Factory.Core.AssetService.Objects;
using Autodesk.Factory.Design.Properties;
using Autodesk.Factory.Core.Settings;
using Autodesk.Factory.Core.Data.FactoryDataModel.Entities;
using Autodesk.Factory.Core.FDMUtils;
using Autodesk.Factory.Utils;


namespace Autodesk.Factory.Design.Commands
{
    /// <summary>
    /// The Replace With Asset Command
    /// </summary>
    public class ReplaceWithAssetCommand
    {
        /// <summary>
        /// Filled by SetOccurrences and read by ExecuteRequest; it starts empty, so ExecuteRequest
        /// without SetOccurrences replaces nothing but still updates the document.
        /// </summary>
        private List<ComponentOccurrence> occurrences;

        /// <summary>
        /// The SelectAssetViewModel
        /// </summary>
        public SelectAssetViewModel SelectAssetViewModel { get; set; }
        /// <summary>
        /// The Document
        /// </summary>
        public Document Document { get; private set; }


        /// <summary>
        /// Constructor
        /// </summary>
        public ReplaceWithAssetCommand(Inventor.Document document)
        {
            this.Document = document;

            this.occurrences = new List<ComponentOccurrence>();
            this.SelectAssetViewModel = new SelectAssetViewModel();
            this.SelectAssetViewModel.IsAutoCAD = false;
            // Until SetOccurrences runs, the view model disallows copying parameter values; the
            // checkbox state is still taken from the saved settings.
            this.SelectAssetViewModel.IsCopyParameterValuesSupported = false;
            this.SelectAssetViewModel.CopyParameterValues = Autodesk.Factory.Core.Settings.ReplaceWithAssetSettings.CurrentSettings.CopyAssetInstanceParameterValues;
        }

        /// <summary>
        /// Set the Occurrences to be replaced
        /// </summary>
        /// <param name="_occurrences"></param>
        public void SetOccurrences(ObjectCollection _occurrences)
        {
            // Clearing first means each call replaces the previous selection instead of adding to
            // it.
            this.occurrences.Clear();

            // Check if copying of parameter values is allowed
            bool isCopyParameterValuesSupported = false;

            foreach (object o in _occurrences)
            {
                // Items that are not component occurrences are skipped silently.
                ComponentOccurrence occ = o as ComponentOccurrence;

                if (occ != null)
                {
                    this.occurrences.Add(occ);

                    // If already one of the selected occurrences is a factory asset then we allow copying of parameter values
                    isCopyParameterValuesSupported = isCopyParameterValuesSupported || FDM_InventorAPI.FactoryData.GetOccurrenceIsFactoryAsset(occ);
                }
            }

            // A new view model replaces the one from the constructor, so a reference taken to the
            // earlier instance no longer reflects this command's state.
            this.SelectAssetViewModel = new SelectAssetViewModel();
            this.SelectAssetViewModel.IsAutoCAD = false;
            this.SelectAssetViewModel.IsCopyParameterValuesSupported = isCopyParameterValuesSupported;
            this.SelectAssetViewModel.CopyParameterValues = Autodesk.Factory.Core.Settings.ReplaceWithAssetSettings.CurrentSettings.CopyAssetInstanceParameterValues;
        }

        /// <summary>
        /// ShowDialog.
        /// </summary>
        public void ShowDialog()
        {
            var dialog = new SelectAssetDialog
            {
                Title = Resources.ReplaceWithAsset_Title,
                ViewModel = this.SelectAssetViewModel
            };

            // The dialog result is not returned here; the family to apply is passed to
            // ExecuteRequest separately.
            dialog.ShowDialogWithinMainWindow();
        }

        /// <summary>
        /// Execute the request
        /// </summary>
        public void ExecuteRequest(Family family)
        {
            // The setting is written and saved only when the user's choice differs from the stored
            // value.
            if (this.SelectAssetViewModel.CopyParameterValues != ReplaceWithAssetSettings.CurrentSettings.CopyAssetInstanceParameterValues)
            {
                ReplaceWithAssetSettings.CurrentSettings.CopyAssetInstanceParameterValues = this.SelectAssetViewModel.CopyParameterValues;
                ReplaceWithAssetSettings.UpdateCurrentSettings();
            }

            // Download the cloud family if it is not live
            CloudFamily cloudFamily = family as CloudFamily;
            // Only cloud families that are neither Live nor NewLive are downloaded. The wait
            // blocks until the download finishes, so the family is available before instances are
            // added, and non-cloud families skip this step.
            if (cloudFamily != null && cloudFamily.LiveState != LiveState.Live &&
               (cloudFamily.LiveState != LiveState.NewLive))
            {
                cloudFamily.DownloadAsync();
                cloudFamily.WaitDownloadAsyncComplete();
            }

            // The explicit cast throws InvalidCastException if the layout model is not a
            // FactoryLayoutModel.
            FactoryLayoutModel model = (FactoryLayoutModel)FDMUtils.GetLayoutModel(Host.FactoryDataModelHandler.GetFactoryModelFromCADLayout(this.Document, DomainType.Design));

            foreach (ComponentOccurrence occurrence in this.occurrences)
            {
                // Matches by reference to the occurrence. The query is lazy, so Count and ToList
                // each run it again over the asset list.
                IEnumerable<FactoryAssetInstanceModel> fmodels = model.AssetInstanceList.Where(x => (ComponentOccurrence)x.NativeObject == occurrence);
                FactoryAssetInstanceModel instModel = null;
                // No model means the occurrence was not yet an asset. The new model gets a fresh
                // GUID, a recipe pointing at the family, the family's own key parameter values
                // with nothing copied, the occurrence's layer and a position at floor Z.
                if (fmodels.Count() == 0)
                {
                    instModel = new FactoryAssetInstanceModel();
                    instModel.EntityId = Guid.NewGuid().ToString();
                    instModel.NativeObject = occurrence;
                    instModel.Recipe = new RecipeDefinition() { AssetID = family.Id.ToString() };
                    instModel.KeyParameterList = this.FamilyParameterList(family);
                    instModel.LayerName = Autodesk.Factory.Core.Utilities.Common.LayerManager.GetLayerNameFrom(occurrence);
                    instModel.Position = GetOccurrencePositionMatrix(occurrence);
                }
                else
                {
                    // If several models point at the same occurrence, the first one is reused and
                    // retargeted at the new family.
                    instModel = fmodels.ToList()[0];
                    instModel.Recipe.AssetID = family.Id.ToString();
                    // Parameter values are carried over from this instance only when the user
                    // chose to copy them.
                    instModel.KeyParameterList = this.FamilyParameterList(family, this.SelectAssetViewModel.CopyParameterValues ? instModel : null);
                    // The summary, project and descriptor property groups of the old asset are
                    // removed from the instance.
                    instModel.InstanceProperties.InstancePropertyGroups.Remove(instModel.InstanceProperties.SummaryPropertiesGroup(false));
                    instModel.InstanceProperties.InstancePropertyGroups.Remove(instModel.InstanceProperties.ProjectPropertiesGroup(false));
                    instModel.InstanceProperties.InstancePropertyGroups.Remove(instModel.InstanceProperties.DescriptorPropertiesGroup(false));
                }
                if (instModel != null)
                {
                    List<FactoryAssetInstanceModel> modelList = new List<FactoryAssetInstanceModel>();
                    modelList.Add(instModel);
                    // Models are added one at a time, and the occurrence held in NativeObject
                    // after the call is the one that takes the old occurrence's place.
                    Host.FactoryDataModelHandler.AddAssetInstances(this.Document, modelList, null);
                    ComponentOccurrence newOccurrence = instModel.NativeObject as ComponentOccurrence;

                    InventorFactoryUtility.InstanceUtility.ReplaceAssetComponentOccurrence(Document, occurrence, newOccurrence);
                }
            }
            // One document update after all replacements rather than one per occurrence.
            this.Document.Update();
        }

        /// <summary>
        /// Delegate to Get Floor Z Position
        /// </summary>
        /// <returns></returns>
        public Func<Document, double> GetFloorZPosition { get; set; }

        /// <summary>
        /// Gets Occurrence Position Matrix
        /// </summary>
        /// <param name="compOcc"></param>
        /// <returns></returns>
        private System.Windows.Media.Media3D.Matrix3D GetOccurrencePositionMatrix(ComponentOccurrence compOcc)
        {
            System.Windows.Media.Media3D.Matrix3D matrix = new System.Windows.Media.Media3D.Matrix3D();
            Inventor.Matrix transform = compOcc.Transformation;
            Inventor.Vector translation = transform.Translation;
            // Keeps X and Y but replaces Z with the floor height, or 0 when no delegate is set: an
            // occurrence at (10, 20, 5) with floor 2 gives (10, 20, 2).
            translation.Z = (this.GetFloorZPosition != null) ? this.GetFloorZPosition(Document) : 0.0;
            transform.SetTranslation(translation);


            double[] mdata = new double[16];
            transform.GetMatrixData(ref mdata);
            // When the occurrence has a pivot transform, it is post-multiplied onto the position
            // before the values are read.
            Inventor.Matrix pivotTransform = FDM_InventorAPI.FactoryData.GetPivotTransform(compOcc);
            if (pivotTransform != null)
                transform.PostMultiplyBy(pivotTransform);
            double[] matrixData = new double[16];
            transform.GetMatrixData(ref matrixData);
            // The 16 values are transposed into WPF's layout: indices 0, 4, 8 and 12 fill the
            // first row, and indices 3, 7 and 11, the translation column, become OffsetX, OffsetY
            // and OffsetZ. Each value is rounded with GetFDMRoundedValue.
            matrix.M11 = FDMUtils.GetFDMRoundedValue(matrixData[0]);
            matrix.M12 = FDMUtils.GetFDMRoundedValue(matrixData[4]);
            matrix.M13 = FDMUtils.GetFDMRoundedValue(matrixData[8]);
            matrix.M14 = FDMUtils.GetFDMRoundedValue(matrixData[12]);

            matrix.M21 = FDMUtils.GetFDMRoundedValue(matrixData[1]);
            matrix.M22 = FDMUtils.GetFDMRoundedValue(matrixData[5]);
            matrix.M23 = FDMUtils.GetFDMRoundedValue(matrixData[9]);
            matrix.M24 = FDMUtils.GetFDMRoundedValue(matrixData[13]);

            matrix.M31 = FDMUtils.GetFDMRoundedValue(matrixData[2]);
            matrix.M32 = FDMUtils.GetFDMRoundedValue(matrixData[6]);
            matrix.M33 = FDMUtils.GetFDMRoundedValue(matrixData[10]);
            matrix.M34 = FDMUtils.GetFDMRoundedValue(matrixData[14]);

            matrix.OffsetX = FDMUtils.GetFDMRoundedValue(matrixData[3]);
            matrix.OffsetY = FDMUtils.GetFDMRoundedValue(matrixData[7]);
            matrix.OffsetZ = FDMUtils.GetFDMRoundedValue(matrixData[11]);
            matrix.M44 = FDMUtils.GetFDMRoundedValue(matrixData[15]);
            return matrix;
        }

        /// <summary>
        /// Delegates to add and delete constraints for occurrences
        /// </summary>
        public Action<ComponentOccurrence> AddFloorConstraint { get; set; }
        public Action<ComponentOccurrence> DeleteFloorConstraint { get; set; }

        /// <summary>
        /// Gets the Instance Parameters from the family
        /// </summary>
        /// <param name="family"></param>
        /// <param name="instanceToCopyParametersFrom">OPTIONAL: The asset instance from which the parameter values for equal named parameters should be copied</param>
        /// <returns></returns>
        private List<AssetKeyParameter> FamilyParameterList(Family family, FactoryAssetInstanceModel instanceToCopyParametersFrom = null)
        {
            var retval = new List<AssetKeyParameter>();
            foreach (InventorParameter inventorParam in family.FamilyParameters)
            {
                // Only key parameters are returned; non-key family parameters are left out.
                if (inventorParam.IsKey)
                {
                    string paramName = inventorParam.ParameterName;
                    string paramValue = inventorParam.ParameterValue;
                    // For a family with variants, the first variant's value replaces the default
                    // when that variant defines the parameter. When it does not, FirstOrDefault
                    // yields a default pair whose Value is null, which the check below catches.
                    if (family.HasVariants)
                    {
                        KeyValuePair<string, VariantParameterInfo> variantParameter = family.GetVariantWithName(family.Variants[0].VariantName).Parameters.FirstOrDefault(p => p.Key == paramName);
                        if (variantParameter.Value != null)
                            paramValue = variantParameter.Value.Value;
                    }


                    if (instanceToCopyParametersFrom != null)
                    {
                        // Instance parameters are matched to the family parameter by name,
                        // ignoring case.
                        AssetKeyParameter copyParam = instanceToCopyParametersFrom.KeyParameterList.FirstOrDefault(kp => string.Compare(kp.Name, inventorParam.ParameterName, true) == 0);
                        // Example: with a fixed list {A, B} and custom values disallowed, a copied
                        // B is used but a copied C keeps the family value; an empty list, or one
                        // allowing custom values, takes any copied value.
                        if (copyParam != null)
                        {
                            // In the scenario that the parameter of the new family is a fixed list containing the parameter value of the instance to copy from then use that parameter value of list fix values;
                            // a value the fixed list lacks leaves the family's value in place
                            if (!(inventorParam.ParameterValueList != null && inventorParam.ParameterValueList.Any() && !inventorParam.AllowCustomValue && !inventorParam.ParameterValueList.Contains(copyParam.Value)))
                                paramValue = copyParam.Value;
                        }
                    }

                    retval.Add(new AssetKeyParameter { Name = paramName, Value = paramValue });
                }
            }

            return retval;
        }

    }
}
