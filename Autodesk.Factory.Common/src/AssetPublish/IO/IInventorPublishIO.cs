/*
 * Reads an Inventor document's asset data into a publish context and then writes a published asset
 * package from that context. Read fills PublishInput and PublishSettings from the document's file
 * name, properties, descriptors, variants, representations, sketches and the asset builder
 * preferences. Write runs PublishAsset, which moves in a fixed order through access check,
 * family.xml and thumbnail, simplify-or-copy, optional NWC start, DWF, optional DWG, document
 * info, closing the simplified part, waiting for the NWC and copying to the destination, advancing
 * the progress bar by weighted fractions. The Document property is shared state: PublishAsset
 * points it at the simplified part while one is open and points it back at the source before that
 * part is closed. GetDwgFilePath builds preview DWGs in a per-asset temp folder, which
 * ClearTempFiles removes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using Autodesk.Factory.Common.MachineKit;
using Autodesk.Factory.Common.Preferences;
using Autodesk.Factory.Common.Utility;
using Autodesk.Factory.Common.Utility.Inv;
using Autodesk.Factory.Core.AssetPublish.Exception;
using Autodesk.Factory.Core.AssetPublish.IO;
using Autodesk.Factory.Core.AssetPublish.Objects;
using Autodesk.Factory.Core.AssetPublish.Utilities;
using Autodesk.Factory.Core.AssetService.Objects;
using Autodesk.Factory.Core.AssetService.Utility;
using Autodesk.Factory.Core.AssetVariant.Objects;
using Autodesk.Factory.Core.AssetVariant.Utilities;
using Autodesk.Factory.Core.AssetVariant.ViewModels;
using Autodesk.Factory.Core.Dwg;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.Core.Main;
using Autodesk.Factory.Core.Misc;
using Autodesk.Factory.Core.Properties;
using Autodesk.Factory.Core.Settings;
using Autodesk.Factory.Utils.Misc;

using Inventor;
using File = System.IO.File;
using Path = System.IO.Path;

namespace Autodesk.Factory.Common.AssetPublish.IO
{
    using Exception = System.Exception;
    /// <summary>
    /// Base for Inventor publishing; subclasses supply the annotation settings, the names of system
    /// levels of detail, the mesh decision and the actual 2D and NWC generators. Document must be
    /// set before Read or Write, because both dereference it on their first lines.
    /// </summary>
    public abstract class IInventorPublishIO : IPublishIO
    {
        /// <summary>
        /// Relative progress weight of each publish stage, indexed by FractionEnum. A stage
        /// advances the bar by its weight divided by the sum of the weights of the stages that will
        /// run. Example: simplify, 2D, NWC and local target give 1+10+6+4+6+2+1+1 = 31, so
        /// simplification moves the bar 10/31. Copy only, no 2D, no NWC and cloud target give
        /// 1+2+6+2+4+1 = 16.
        /// </summary>
        private int[] PublishFraction = new int[] { 1, 10, 2, 6, 4, 6, 2, 1, 4, 1 };

        /// <summary>
        /// Each value is an index into PublishFraction, so the enum order and the array order must
        /// stay aligned.
        /// </summary>
        private enum FractionEnum
        {
            kCheckAccess = 0,
            kSimplify = 1,
            kCopyToWorkDir = 2,
            kGenerateDWF = 3,
            kGenerateDWG = 4,
            kGenerateNWC = 5,
            kWriteInfo = 6,
            kPublishToLocal = 7,
            kPublishToCloud = 8,
            kOther = 9
        }

        /// <summary>
        /// Source document being published; during a simplified publish it temporarily refers to
        /// the derived part.
        /// </summary>
        public Document Document { get; set; }
        /// <summary>
        /// When true, Read takes the asset thumbnail from the document's first thumbnail file,
        /// provided that file exists.
        /// </summary>
        public bool PublishFromACAD { get; set; }

        public const int NumberOfProgressSteps = 6;
        protected IInventorPublishIO() { }
        /// <summary>
        /// Read by the 2D stage for the annotation font name and height, and for the vertical
        /// alignment that sets both on-floor flags.
        /// </summary>
        public abstract AnnotationSettings AnnotationSettings { get; }
        /// <summary>
        /// Called only for the master and the all-suppressed levels of detail; custom levels of
        /// detail are passed to the 2D options under their own names.
        /// </summary>
        public abstract string GetLODName(LevelOfDetailRepresentation lod);
        /// <summary>
        /// The result decides whether the DWF is generated from the original document instead of
        /// the simplified part, and is inverted into the flag passed to CopyAssetData.
        /// </summary>
        public abstract bool SimplifyAsMesh(Document document, string strSimplifyOptionFilePath);

        /// <summary>
        /// Generates 2D output for the whole asset from the given options.
        /// </summary>
        public abstract void Generate2DAsset(Publish2dDWGOptions options2d);
        /// <summary>
        /// Generates 2D output for one variant; Generate2dAssetForVariant calls it after writing
        /// that variant's data into the options.
        /// </summary>
        public abstract void Generate2DAsset(Publish2dDWGOptions options2d, Variant specifiedVariant);

        public abstract bool GenerateNWCAsset(string inventorFullFileName, string targetFolder);
        /// <summary>
        /// Started by PublishAsset before the DWF stage and awaited only after the simplified part
        /// is closed, so NWC generation overlaps the DWF, DWG and document-info stages.
        /// </summary>
        public abstract Task GenerateNWCAssetAsync(string inventorFullFileName, string targetFolder);

        #region IPublishIO Implementation

        /// <summary>
        /// Fills the publish context from the current document. Property data comes from an
        /// AssetPropertiesDataModel filled by the publish utilities, representation and sketch
        /// lists come from a CadComponentDefinition, and output options come from the asset builder
        /// preferences.
        /// </summary>
        public override void Read(PublishContext context)
        {
            // Records the source path, and derives the asset name from the file name without its
            // extension, so "C:\Models\Pump.iam" gives "Pump".
            context.PublishInput.SourceComponentFilePath = this.Document.FullFileName;
            context.PublishInput.AssetName = Path.GetFileNameWithoutExtension(this.Document.FullFileName);

            if (PublishFromACAD)
            {
                // Only the first thumbnail is used, and only when the array is non-null, non-empty
                // and that file exists; otherwise AssetThumbnail is left as it was.
                string[] thumbnails = PublishUtilitiesWrapper.Implementation.GetThumbnails(Document);

                if( thumbnails != null &&
                    thumbnails.Count() > 0 &&
                    File.Exists(thumbnails[0]))
                {
                    context.PublishInput.AssetThumbnail = BitmapUtil.GetImageSourceFromFile(thumbnails[0]);
                }
            }

            // The utilities return the component type as an integer, which is cast straight to
            // AssetType.
            context.PublishInput.AssetType = (AssetType)PublishUtilitiesWrapper.Implementation.GetComponentType(this.Document);
            AssetPropertiesDataModel propertiesDataModel = new AssetPropertiesDataModel();
            PublishUtilitiesWrapper.Implementation.GetAssetPropertiesDataModel(Document, propertiesDataModel);
            if (context.PublishInput.InstanceProperties.CustomPropertiesGroup(false) == null)
            {
                //Load instance properties from file.
                PropertyGroup pg = new PropertyGroup();
                PropertyUtils.LoadInstanceProperties(pg, Document);

                // An empty property group is not copied, so the data model keeps whatever the
                // utilities already put there.
                if (pg.Properties.Count > 0)
                {
                    propertiesDataModel.CopyInstancePropertiesFrom(new List<PropertyGroup>() { pg });
                }
            }
            context.PublishInput.InstanceProperties = propertiesDataModel.InstancePropertiesDataModel;

            // Simulation data is read only when process simulation integration is enabled; the
            // current category is stored as a clone and is skipped when the data model has none.
            if (FactoryCoreSettings.EnableProcessSimulationIntegration)
            {
                context.PublishInput.HasSimulationProperties = propertiesDataModel.DefinitionPropertiesDataModel.HasSimulationProperties;
                if (propertiesDataModel.DefinitionPropertiesDataModel.SimulationPropeties.CurrentCategory != null)
                {
                    context.PublishInput.SimulationProperty.CurrentCategory = propertiesDataModel.DefinitionPropertiesDataModel.SimulationPropeties.CurrentCategory.Clone();
                }
            }

            // The layer property is copied only when the definition data model reports one.
            if (propertiesDataModel.DefinitionPropertiesDataModel.HasLayerProperty)
            {
                context.PublishInput.LayerProperty = propertiesDataModel.DefinitionPropertiesDataModel.LayerProperty;
            }

            // Descriptor texts are read as a pair through out parameters and stored only when the
            // document has a descriptor.
            if (PublishUtilitiesWrapper.Implementation.HasDescriptor(Document) == true)
            {
                string descriptorText, extendedDescriptorText;
                PublishUtilitiesWrapper.Implementation.GetDescriptorText(Document, out descriptorText, out extendedDescriptorText);
                context.PublishInput.AssetDescriptorText = descriptorText;
                context.PublishInput.AssetExtendedDescriptorText = extendedDescriptorText;
            }
            
            // Load variants, if there is any
            if (PublishUtilitiesWrapper.Implementation.HasVariants(Document) == true)
            {
                // The raw variants are read into a collection and wrapped one by one in view
                // models that the publish input exposes.
                Collection<Variant> variants = new Collection<Variant>();
                PublishUtilitiesWrapper.Implementation.GetVariants(Document, variants);


                foreach (Variant variant in variants)
                {
                    VariantViewModel vmodel = new VariantViewModel(variant);
                    context.PublishInput.Variants.Add(vmodel);
                }

                // Update the variants' cached values to the units defined by the data base - Convert the variants from local unit
                // to the data base unit.
                if (!UpdateVariantsWithLocalUnit(context.PublishInput.Variants))
                {
                    // Reached only when the local-unit conversion failed: the raw variants are
                    // converted to database units instead and written back into the document.
                    AssetVariantsHelper.UpdateVariantsToDataBaseUnit(variants, Document, true);
                    PublishUtilitiesWrapper.Implementation.SetVariants(Document, variants);
                }
            }

            // Records whether the document has a landing surface that the utilities consider
            // valid.
            context.PublishInput.HasLandingSurface = PublishUtilitiesWrapper.Implementation.HasValidLandingSurface(Document);

            CadComponentDefinition componentDefinition = new CadComponentDefinition(Document);

            // Design view names are added only once each. The active design view is assigned on
            // every pass once the list is non-empty, so any document with at least one design view
            // ends up with its active one selected.
            foreach (DesignViewRepresentation designViewRep in componentDefinition.DesignViewRepresentations)
            {
                if (!context.PublishInput.DesignViewRepresentations.Contains(designViewRep.Name))
                {
                    context.PublishInput.DesignViewRepresentations.Add(designViewRep.Name);
                }

                if (context.PublishInput.DesignViewRepresentations.Count > 0)
                {
                    context.PublishSettings.DesignViewRepresentation = componentDefinition.ActiveDesignViewRepresentation.Name;
                }
            }

            // Positional and level-of-detail representations exist only for assemblies. Unlike
            // design views, their names are appended without a duplicate check, and the active one
            // of each becomes the default setting.
            if (componentDefinition.AssemblyDefinition != null)
            {
                foreach (PositionalRepresentation posRep in componentDefinition.PositionalRepresentations)
                {
                    context.PublishInput.PositionalRepresentations.Add(posRep.Name);
                }

                if (context.PublishInput.PositionalRepresentations.Count > 0)
                {
                    context.PublishSettings.PositionalRepresentation = componentDefinition.ActivePositionalRepresentation.Name;
                }

                foreach (LevelOfDetailRepresentation lodRep in componentDefinition.LevelOfDetailRepresentations)
                {
                    context.PublishInput.LevelOfDetailRepresentations.Add(lodRep.Name);
                }

                if (context.PublishInput.LevelOfDetailRepresentations.Count > 0)
                {
                    context.PublishSettings.LevelOfDetailRepresentation = componentDefinition.ActiveLevelOfDetailRepresentation.Name;
                }
            }

            // All sketch names are listed and the first becomes the default sketch; a user 2D plan
            // view sketch found below overrides that default.
            foreach (PlanarSketch sketch in componentDefinition.Sketches)
            {
                context.PublishInput.Sketches.Add(sketch.Name);
            }

            if (context.PublishInput.Sketches.Count > 0)
            {
                context.PublishSettings.Sketch = context.PublishInput.Sketches[0];
            }

            PlanarSketch user2DPlanViewSketch = PublishUtilitiesWrapper.Implementation.GetUser2dPlanViewSketch(Document);
            // A user 2D plan view sketch switches 2D generation to ConstructedFromGeometry and
            // selects that sketch, whatever the first sketch was.
            if (user2DPlanViewSketch != null)
            {
                context.PublishSettings.Generate2D = Generate2D.ConstructedFromGeometry;
                context.PublishSettings.Sketch = user2DPlanViewSketch.Name;
            }

            // Assign required publish settings
            context.PublishSettings.IsPublish2D = AssetBuilderPreferencesUtils.Publish2DFromPreferences == MachineControl_Create2DRepresentation.Yes;
            // NWC generation, simplified file structure, thumbnail view and the simplify option
            // file come from the asset builder preferences; any thumbnail preference other than
            // Isometric maps to Orthographic.
            context.PublishSettings.GenerateNWCModel = AssetBuilderPreferencesUtils.GenerateNWCModelPreferences == MachineControl_CreateNWCModel.Yes;
            context.PublishInput.SimplifyFileStructure = AssetBuilderPreferencesUtils.SimplifyFileStructurePreferences == MachineControl_UseSimplifiedFileStructure.Yes;
            context.PublishSettings.ThumbnailView = AssetBuilderPreferencesUtils.ThumbnailViewFromPreferences == MachineControl_DefaultView.Isometric ?
                ThumbnailView.Isometric : ThumbnailView.Orthographic;
            context.PublishInput.SimplifyOptionFilePath = AssetBuilderPreferencesUtils.SimplifyOptionFilePathPreferences;
            // Load Machine Asset Connector definition
            string connectorClassPath = GetAssetConnectorClassPath();
            // GetAssetConnectorClassPath returns an empty string on any failure, so the connector
            // path in the context is set only when a class file path was actually found.
            if (!string.IsNullOrEmpty(connectorClassPath))
            {
                context.PublishInput.ConnectorClassPath = connectorClassPath;
            }
        }

        /// <summary>
        /// Exceptions from PublishAsset propagate unchanged; the bare rethrow keeps the original
        /// stack trace.
        /// </summary>
        public override void Write(PublishContext context)
        {
            try
            {
                PublishAsset(context);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Runs the publish stages in order against a temporary directory, then copies the result
        /// to the destination. Cancellation is checked only between stages, and each stage wraps
        /// its failures in AssetPublishException with a MessageID naming that stage.
        /// </summary>
        private void PublishAsset(PublishContext context)
        {
            // Weight of the final copy: 1 for a local target and 4 for any other target type.
            int publishFraction = context.PublishInput.PublishTargetType == PublishTargetType.Local ? PublishFraction[(int)FractionEnum.kPublishToLocal] : PublishFraction[(int)FractionEnum.kPublishToCloud];
            // Sums the weights of only the stages that will run. Simplify and copy are mutually
            // exclusive, and DWG and NWC count only when enabled. The value is a double, so each
            // stage's fraction uses floating-point division.
            double totalFractionCount = PublishFraction[(int)FractionEnum.kCheckAccess] +
                                        PublishFraction[(int)FractionEnum.kGenerateDWF] +
                                        (context.PublishInput.SimplifyFileStructure ? PublishFraction[(int)FractionEnum.kSimplify] : PublishFraction[(int)FractionEnum.kCopyToWorkDir]) +
                                        (context.PublishSettings.IsPublish2D ? PublishFraction[(int)FractionEnum.kGenerateDWG] : 0) +
                                        (context.PublishSettings.GenerateNWCModel ? PublishFraction[(int)FractionEnum.kGenerateNWC] : 0) +
                                        PublishFraction[(int)FractionEnum.kWriteInfo] +
                                        publishFraction +
                                        PublishFraction[(int)FractionEnum.kOther];
            // Throws OperationCanceledException if cancellation was requested; the same check is
            // repeated between later stages.
            context.CancelToken.ThrowIfCancellationRequested();

            #region Check publish directory
            context.UpdateProgressStepLabel(Resource.PublishProgress_CheckPermissionMessage);
            try
            {
                // Directory access is checked first. Any failure here, including creating the temp
                // directory, becomes a permission error.
                context.CheckPublishDirectoryAccess();

                // Create a temp directory if it's not created yet.
                if (!Directory.Exists(context.TemporaryPublishDirectory))
                {
                    Directory.CreateDirectory(context.TemporaryPublishDirectory);
                }
            }
            catch (Exception ex)
            {
                throw new AssetPublishException(Resource.PublishAsset_PermissionError, ex) { MessageID = "PublishAsset_PermissionError"};
            }

            // family.xml lives in the temp directory alongside the copied component until the
            // final copy moves everything to the destination.
            string familyFilePath = Path.Combine(context.TemporaryPublishDirectory, @"family.xml");

            // Update the progress bar;
            context.StepForwardProgress(PublishFraction[(int)FractionEnum.kCheckAccess] / totalFractionCount, null);
            #endregion

            context.CancelToken.ThrowIfCancellationRequested();

            #region Generate thumbnail & family info
            context.UpdateProgressStepLabel(Resource.PublishProgress_GenerateThumbnailMessage);

            // A new family id is generated only when none exists, so republishing an asset keeps
            // its id, while Version below gets a fresh Guid on every publish.
            if (context.PublishInput.FamilyID == Guid.Empty)
            {
                context.PublishInput.FamilyID = Guid.NewGuid();
            }

            // The component is copied under the asset's name (CopyAssetFiles).
            context.PublishInput.ComponentFileName = context.PublishInput.AssetName + Path.GetExtension(Document.FullFileName);

            // Generate Family.xml
            Family family = new Family()
                            {
                                Id = context.PublishInput.FamilyID,
                                DisplayName = context.PublishInput.AssetName,
                                Name = context.PublishInput.AssetName,
                                Thumbnail = context.PublishOutput.ThumbnailFileName,
                                Component = context.PublishInput.ComponentFileName,
                                DirectoryPath = context.TemporaryPublishDirectory,
                                FilePath = familyFilePath,
                                Version = Guid.NewGuid().ToString(),
                                SavedByVersionEnum = FactoryCore.CurrentCodeVersion,
                                ConsumableByVersionEnum = FactoryCore.CurrentFileFormatVersion,
                                InstanceEditor = context.PublishInput.InstanceEditor
                            };

            // The asset unit is read from the document as an integer and cast to UnitType.
            family.Unit = (UnitType)DocumentUtils.GetAssetUnitType(Document);

            string tempFullFileName = string.Empty;
            string thumbnailFileName = string.Empty;
            try
            {
                // The thumbnail path is computed even when there is no thumbnail to save; the 2D
                // stage receives this path either way.
                thumbnailFileName = Path.Combine(context.TemporaryPublishDirectory, context.PublishOutput.ThumbnailFileName);

                if (context.PublishInput.AssetThumbnail != null)
                {
                    BitmapUtil.SaveImageSource(context.PublishInput.AssetThumbnail, thumbnailFileName);
                }

                //Write instance properties to family.xml from context so that batch publish UI or Batch Inspector UI will be respected.
                family.InstanceProperties = context.PublishInput.InstanceProperties;
                // Simulation data is written to the family only when the feature is enabled and
                // the input actually has simulation properties.
                if (FactoryCoreSettings.EnableProcessSimulationIntegration && context.PublishInput.HasSimulationProperties)
                {
                    family.SimulationProperty = context.PublishInput.SimulationProperty;
                }

                if (context.PublishInput.HasLayerProperty)
                {
                    family.LayerProperty = context.PublishInput.LayerProperty;
                }

                // Keeps only the file name of the settings path and moves it into the temp
                // directory, so the PublishSettingIO write that follows lands in the package. The
                // context's path stays changed after this method returns.
                string fileName = Path.GetFileName(context.PublishOutput.PublishSettingsFilePath);
                context.PublishOutput.PublishSettingsFilePath = Path.Combine(context.TemporaryPublishDirectory, fileName);
                (new PublishSettingIO() as IPublishIO).Write(context);

                family.InitPropertiesEvaluator();
            }
            catch (Exception ex)
            {
                throw new AssetPublishException(Resource.PublishAsset_GenerateThumbnailError, ex) { MessageID = "PublishAsset_GenerateThumbnailError"};
            }
            // originalDoc holds the source document for the whole method, because Document is
            // swapped to the simplified part; the DWF, the 2D stage and the restore steps depend
            // on the original.
            Document simplifiedDoc = null;
            Document originalDoc = Document;
            #endregion

            // Declared outside the try so the NWC wait after the finally block can still reach the
            // task.
            Task nwcTask = null;
            // The finally block below guarantees that a simplified part still open after a failure
            // or cancellation is closed and Document is restored.
            try
            {
            #region Simplify/Copy Files
            if (context.PublishInput.SimplifyFileStructure)
            {
                context.UpdateProgressStepLabel(Resource.PublishProgress_SimplifyMessage);
                try
                {
                    using (new OperationTimer("Publish asset - Generate simplified model"))
                    {
                        // Success needs both a true result and an opened part:
                        // GenerateSimplifiedAsset can return true with no part open when no
                        // Inventor server object is available.
                        if (GenerateSimplifiedAsset(context, familyFilePath, family, ref tempFullFileName, ref simplifiedDoc) && simplifiedDoc != null)
                        {
                            // overwrite current document
                            Document = simplifiedDoc;
                        }
                        else
                        {
                            throw new AssetPublishException(Resource.PublishAsset_SimplificationError) { MessageID = "PublishAsset_SimplificationError"};
                        }
                    }
                
                }
                catch (Exception ex)
                {
                    // The exception thrown above for a failed simplification is also caught here
                    // and wrapped again, so the caller sees it as the inner exception of a second
                    // AssetPublishException.
                    throw new AssetPublishException(Resource.PublishAsset_SimplificationError, ex) { MessageID = "PublishAsset_SimplificationError"};
                }

                // Update the progress bar;
                context.StepForwardProgress(PublishFraction[(int)FractionEnum.kSimplify] / totalFractionCount, null);
            }
            else
            {
                context.UpdateProgressStepLabel(Resource.PublishProgress_CopyFilesMessage);
                // If don't simplify the publish data, just copy to work directory
                try
                {
                    using (new OperationTimer("Publish asset - Copy asset files"))
                    {
                        // Copy the asset to the temp directory.
                        tempFullFileName = PublishUtilitiesWrapper.Implementation.CopyAssetFiles(Document, context.PublishInput.AssetName, context.TemporaryPublishDirectory);
                    }
                    // Clears read-only flags in the temp directory, whose files are later written
                    // to by WriteDocumentInfo and cleaned by DeleteUnwantedFiles.
                    FileUtil.RemoveReadOnlyForDirectory(context.TemporaryPublishDirectory);

                    // Append non-long name parameters to description field
                    PublishUtilitiesWrapper.Implementation.AddVariantDataToFamily(Document, family);
                    // Variant and renamed-parameter data are added before family.xml is saved; in
                    // the simplify branch, GenerateSimplifiedAsset saves family.xml itself.
                    PublishUtilitiesWrapper.Implementation.AddRenamedParameterDataToFamily(Document, family);

                    // Update the family.xml
                    FamilySerializer.SaveFamilyToXml(family, familyFilePath);
                }
                catch (Exception ex)
                {
                    throw new AssetPublishException(Resource.PublishAsset_CopyFilesError, ex){ MessageID = "PublishAsset_CopyError"};
                }
                // Update the progress bar;
                context.StepForwardProgress(PublishFraction[(int)FractionEnum.kCopyToWorkDir] / totalFractionCount, null);
            }

            #endregion

            context.CancelToken.ThrowIfCancellationRequested();

            #region Generate NWC

            // The NWC runs as a task alongside the following stages. A failure to start it only
            // shows an error box: publishing continues, nwcTask stays null and the wait stage is
            // skipped.
            if (context.PublishSettings.UsingCreateNWCModelEXE && context.PublishSettings.GenerateNWCModel)
            {
                try
                {
                    using (new OperationTimer("Publish asset - Start generating NWC"))
                    {
                        nwcTask = GenerateNWCAssetAsync(tempFullFileName, context.TemporaryPublishDirectory);
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show(Resource.PublishAsset_GenerateNWCError, null, MessageBoxButton.OK, MessageBoxImage.Hand);
                }
            }
            #endregion

            #region Generate DWF
            try
            {
                context.UpdateProgressStepLabel(Resource.PublishProgress_GenerateDWFMessage);
                using (new OperationTimer("Publish asset - Generate DWF"))
                {
                    FileInfo dwfFileInfo = new FileInfo(context.PublishOutput.DWFFilePath);
                    // Only the file name of the configured DWF output path is kept; the DWF is
                    // written into the temp directory.
                    string dwfFileFullname = Path.Combine(context.TemporaryPublishDirectory, dwfFileInfo.Name);
                    bool isSimplifyMesh = false;
                    // When the part is simplified as a mesh, the DWF comes from the original
                    // document. Otherwise it comes from Document, which is the simplified part in
                    // a simplified publish and the source document in a copy publish.
                    if (context.PublishInput.SimplifyFileStructure)
                    {
                        isSimplifyMesh = SimplifyAsMesh(originalDoc, context.PublishInput.SimplifyOptionFilePath);
                    }
                    // A false result and any thrown exception both end up as a DWF
                    // AssetPublishException; the one thrown here is wrapped again by the catch
                    // below.
                    if (!PublishUtilitiesWrapper.Implementation.GenerateDWF(isSimplifyMesh ? originalDoc : Document, dwfFileFullname))
                    {
                        throw new AssetPublishException(Resource.PublishAsset_GenerateDWFError) { MessageID = "PublishAsset_GenerateDWFError"};
                    }
                }
            }
            catch (Exception ex)
            {
                throw new AssetPublishException(Resource.PublishAsset_GenerateDWFError, ex) { MessageID = "PublishAsset_GenerateDWFError"};
            }

            // Update the progress bar;
            context.StepForwardProgress(PublishFraction[(int)FractionEnum.kGenerateDWF] / totalFractionCount, null);

            #endregion
            context.CancelToken.ThrowIfCancellationRequested();

            #region Generate DWG
            if (context.PublishSettings.IsPublish2D)
            {
                context.UpdateProgressStepLabel(Resource.PublishProgress_GenerateDWGMessage);
                // Hard-code for 2d dwg generation
                AnnotationSettings annotationSettings = AnnotationSettings;

                string strDesignViewRepName = string.Empty;
                string strPosRepName = string.Empty;
                string strLodName = string.Empty;

                // Representation names are taken from the original document; master
                // representations come back as empty strings.
                GetInventorRepresentationNames(originalDoc, context, ref strDesignViewRepName, ref strPosRepName, ref strLodName);

                // ViewSketchName is set only for ConstructedFromGeometry, and both on-floor flags
                // are true only for BottomAndCenter alignment.
                Publish2dDWGOptions options2d = new Publish2dDWGOptions()
                                                {
                                                    AssetFamilyFolder = context.TemporaryPublishDirectory,
                                                    AssetModelFileName = originalDoc.FullFileName,
                                                    AssetName = context.PublishInput.AssetName,
                                                    AssetPublishing = true,
                                                    FamilyId = family.Id,
                                                    FamilyThumbnailName = thumbnailFileName,
                                                    ViewDesignViewRepresentation = strDesignViewRepName,
                                                    ViewPositionalRepresentation = strPosRepName,
                                                    ViewLODRepresentation = strLodName,
                                                    ViewStyle = context.PublishSettings.DrawingViewStyle,
                                                    ViewSketchName = context.PublishSettings.Generate2D == Generate2D.ConstructedFromGeometry ? context.PublishSettings.Sketch : null,
                                                    AnnotationFontName = annotationSettings.AnnotationFontName,
                                                    AnnotationFontHeightValue = annotationSettings.AnnotationFontHeightValue,
                                                    AnnotationDescriptorOnFloor = annotationSettings.VerticalAlignment == AnnotationVerticalAlignment.BottomAndCenter,
                                                    AnnotationAssetTagOnFloor = annotationSettings.VerticalAlignment == AnnotationVerticalAlignment.BottomAndCenter
                                                };

                try
                {
                    using (new OperationTimer("Publish asset - Generate DWG"))
                    {
                        Generate2dAssets(family, options2d, context);
                    }
                }
                catch (OperationCanceledException)
                {
                    // User cancelled
                    throw;
                }
                catch (AssetPublishException)
                {
                    throw;
                }
                catch (Exception ex)
                {
                    throw new AssetPublishException(Resource.PublishAsset_GenerateDWGError, ex) { MessageID = "PublishAsset_Generate2DError"};
                }

                // Update the progress bar;
                context.StepForwardProgress(PublishFraction[(int)FractionEnum.kGenerateDWG] / totalFractionCount, null);
            }

            #endregion

            context.CancelToken.ThrowIfCancellationRequested();

            #region Write Document Info
            context.UpdateProgressStepLabel(Resource.PublishProgress_WriteInfoMessage);
            // Write Document Information to model file
            try
            {
                using (new OperationTimer("Publish asset - Write document info"))
                {
                    // Document info goes into the temp copy: the derived part when simplifying,
                    // otherwise the copied component. The asset type is passed as its integer
                    // value.
                    PublishUtilitiesWrapper.Implementation.WriteDocumentInfo(Document, tempFullFileName, context.PublishSettings.IsPublish2D, (int)context.PublishInput.AssetType);
                }
            }
            catch (Exception ex)
            {
                throw new AssetPublishException(Resource.PublishAsset_WriteInfoError, ex) { MessageID = "PublishAsset_WriteInfoError"};
            }

            // Delete un-wanted DWG and bak files.
            PublishUtilitiesWrapper.Implementation.DeleteUnwantedFiles(context.TemporaryPublishDirectory);
            // Update the progress bar;
            context.StepForwardProgress(PublishFraction[(int)FractionEnum.kWriteInfo] / totalFractionCount, null);

            #endregion

            context.CancelToken.ThrowIfCancellationRequested();

            #region Close Document

            // The order matters: Document is pointed back at the original before the simplified
            // part is closed without saving. Clearing simplifiedDoc keeps the finally block from
            // closing it a second time.
            if (context.PublishInput.SimplifyFileStructure)
            {
                try
                {
                    if (simplifiedDoc != null)
                    {
                        // Restore original document
                        Document = originalDoc;
                        // Closed simplified file
                        simplifiedDoc.Close(false);
                        simplifiedDoc = null;
                    }
                }
                catch (Exception ex)
                {
                    throw new AssetPublishException(Resource.PublishAsset_CloseSimplifiedDocumentError, ex) { MessageID = "PublishAsset_CloseSimplifiedDocumentError"};
                }
            }
            #endregion
            }
            finally
            {
                // A simplified part still open after a failed or cancelled step is closed without
                // saving, and the original document is restored.
                if (simplifiedDoc != null)
                {
                    // Close errors are swallowed here so that the exception which caused the early
                    // exit is the one that propagates.
                    Document = originalDoc;
                    try
                    {
                        simplifiedDoc.Close(false);
                    }
                    catch (Exception)
                    {
                    }
                    simplifiedDoc = null;
                }
            }

            #region Wait for NWC
            // Blocks until the NWC task ends. A failure is shown in a message box and does not
            // stop publishing, and the progress bar advances either way.
            if (context.PublishSettings.UsingCreateNWCModelEXE && context.PublishSettings.GenerateNWCModel && nwcTask != null)
            {
                context.UpdateProgressStepLabel(Resource.PublishProgress_GenerateNWCMessage);
                try
                {
                    using (new OperationTimer("Publish asset - Finish generating NWC"))
                    {
                        nwcTask.Wait();
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show(Resource.PublishAsset_GenerateNWCError, null, MessageBoxButton.OK, MessageBoxImage.Hand);
                }
                // Update the progress bar;
                context.StepForwardProgress(PublishFraction[(int)FractionEnum.kGenerateNWC] / totalFractionCount, null);
            }
            #endregion

            #region Publish DATA
            context.UpdateProgressStepLabel(Resource.PublishProgress_PublishMessage);

            // Publish progress wheel should not be interrupted,otherwise it may cause data collision.
            context.EnablePublishCancel(false);
            try
            {
                // The destination copy reports its own progress through the handler, within its
                // share of the bar; for example, a cloud target in a 16-weight publish gives 4/16
                // = 0.25.
                PublishProcessArg publishProcessArg = new PublishProcessArg()
                {
                    StepForwardProgressHandler = context.StepForwardProgress,
                    CurrentFraction = publishFraction / totalFractionCount
                };

                using (new OperationTimer("Publish asset - Copy to destination"))
                {
                    // A false result and any exception both become a publish error; the one thrown
                    // here is wrapped again by the catch below.
                    if (!context.PublishAsset(context.TemporaryPublishDirectory, publishProcessArg, family))
                    {
                        throw new AssetPublishException(Resource.PublishAsset_PublishError) { MessageID = "PublishAsset_PublishError"};
                    }
                 }
            }
            catch (Exception ex)
            {
                throw new AssetPublishException(Resource.PublishAsset_PublishError, ex) { MessageID = "PublishAsset_PublishError"};
            }

            // Concurrency issues may cause some files in the dwg folder can't be deleted when publishing, 
            // we try to delete them here again.
            DeleteUnwantedFilesFromPublishDirectory(context.PublishOutput.FamilyDirectory);

            // Update the progress bar;
            context.StepForwardProgress(PublishFraction[(int)FractionEnum.kOther] / totalFractionCount, null);

            #endregion
        }

        /// <summary>
        /// assuming the current doc is still the orginal one, return "true" when succeed
        /// if succeed, the simplified doc is opened and the tempFullFileName is valid
        /// </summary>
        /// <param name="context"></param>
        /// <param name="familyFilePath"></param>
        /// <param name="family"></param>
        /// <param name="tempFullFileName"></param>
        /// <param name="simplifiedDoc"></param>
        /// <returns></returns>
        private bool GenerateSimplifiedAsset(PublishContext context, string familyFilePath, Family family, ref string tempFullFileName, ref Document simplifiedDoc)
        {
            // create a simplified model (.ipt) and copy asset data from the original model to the simplified model
            string componentFileName = Path.ChangeExtension(context.PublishInput.ComponentFileName, ".ipt");
            // The derived part takes the component name with an .ipt extension, so "Pump.iam"
            // becomes "Pump.ipt", and it is placed in the temp directory.
            string derivedFullFileName = Path.Combine(context.TemporaryPublishDirectory, componentFileName);
            
            // Builds the derived part from the current Document using the simplify option file;
            // nothing else is done if this fails.
            bool ok = SimplificationUtilitiesWrapper.Implementation.CreateDerivedPartForContentBuilderDocument(Document, derivedFullFileName, context.PublishInput.SimplifyOptionFilePath);
            if (ok)
            {
                // update Package file name
                family.Component = componentFileName;
                // family.xml is rewritten so its component entry names the derived .ipt instead of
                // the original file.
                FamilySerializer.SaveFamilyToXml(family, familyFilePath);

                // The temp path points at the derived part before it is opened, so later stages
                // use that file even if no document could be opened.
                tempFullFileName = derivedFullFileName;
                // Without a server object simplifiedDoc stays null while ok stays true;
                // PublishAsset treats that combination as a failure.
                InventorServerObject server = FactoryCore.InventorServerObject;
                if (server != null)
                {
                    simplifiedDoc = server.Documents.Open(tempFullFileName, false);
                }
                
                if (simplifiedDoc != null)
                {
                    bool mesh = SimplifyAsMesh(Document, context.PublishInput.SimplifyOptionFilePath);
                    // The result of CopyAssetData becomes the return value; copying the selected
                    // sketch afterwards does not affect it.
                    ok = SimplificationUtilitiesWrapper.Implementation.CopyAssetData(Document, simplifiedDoc, !mesh);
                    if (!string.IsNullOrEmpty(context.PublishSettings.Sketch))
                    {
                        SimplificationUtilitiesWrapper.Implementation.CopySketch(Document, simplifiedDoc, context.PublishSettings.Sketch);
                    }
                }
            }
            // True only when the derived part was created and, if the part was opened, its asset
            // data was copied; simplifiedDoc is left open for the caller to close.
            return ok;
        }

        /// <summary>
        /// Get the Inventor design view representation name and position representation name
        /// </summary>
        /// <param name="document"></param>
        /// <param name="context"></param>
        /// <param name="strDesignViewRepName"></param>
        /// <param name="strPosRepName"></param>
        /// <param name="strLodName"></param>
        private void GetInventorRepresentationNames(Document document, PublishContext context, ref string strDesignViewRepName, ref string strPosRepName, ref string strLodName)
        {
            // Turns the chosen representation settings into the names passed to 2D generation;
            // master representations give an empty string, and the ref outputs keep their incoming
            // values when nothing applies.
            CadComponentDefinition CadComponentDefinition = new CadComponentDefinition(document);

            string strDesignViewRep = context.PublishSettings.DesignViewRepresentation;
            if (!string.IsNullOrEmpty(strDesignViewRep))
            {
                // The design view is looked up by the stored setting name; the master view maps to
                // an empty name, any other view keeps its name.
                if (CadComponentDefinition.DesignViewRepresentations[strDesignViewRep].DesignViewType == DesignViewTypeEnum.kMasterDesignViewType)
                {
                    strDesignViewRepName = string.Empty;
                }
                else
                {
                    strDesignViewRepName = strDesignViewRep;
                }
            }

            // Positional and level-of-detail names are resolved only for assemblies; for parts
            // both outputs keep their incoming values.
            if (CadComponentDefinition.AssemblyDefinition != null)
            {
                string strPosRep = context.PublishSettings.PositionalRepresentation;
                if (!string.IsNullOrEmpty(strPosRep))
                {
                    if (CadComponentDefinition.PositionalRepresentations[strPosRep].Master)
                    {
                        strPosRepName = string.Empty;
                    }
                    else
                    {
                        strPosRepName = strPosRep;
                    }
                }

                string strLodRep = context.PublishSettings.LevelOfDetailRepresentation;
                if (!string.IsNullOrEmpty(strLodRep))
                {
                    // GetLodByName falls back to the active level of detail when no name matches.
                    // A null result leaves strLodName unchanged.
                    LevelOfDetailRepresentation lod = GetLodByName(CadComponentDefinition, strLodRep);
                    if (lod == null)
                        return;

                    // The master and the three all-suppressed levels of detail are named through
                    // the subclass's GetLODName; custom levels of detail are passed by their own
                    // names.
                    if (lod.LevelOfDetail == LevelOfDetailEnum.kMasterLevelOfDetail ||
                        lod.LevelOfDetail == LevelOfDetailEnum.kAllPartsSuppressedLevelOfDetail ||
                        lod.LevelOfDetail == LevelOfDetailEnum.kAllComponentsSuppressedLevelOfDetail ||
                        lod.LevelOfDetail == LevelOfDetailEnum.kAllContentCenterSuppressedLevelOfDetail)
                    {
                        strLodName = GetLODName(lod);
                    }
                    else
                    {
                        strLodName = lod.Name;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first level of detail whose name matches exactly, with a case-sensitive
        /// comparison, or else the active one. It returns null when the definition is null or
        /// neither is found.
        /// </summary>
        private static LevelOfDetailRepresentation GetLodByName(CadComponentDefinition CadComponentDefinition, string lodName)
        {
            LevelOfDetailRepresentation DefaultLodRepresentation = null;

            if (CadComponentDefinition == null)
                return null;

            if (CadComponentDefinition.LevelOfDetailRepresentations != null)
            {
                foreach (var item in CadComponentDefinition.LevelOfDetailRepresentations)
                {
                    LevelOfDetailRepresentation lodRepresentation = item as LevelOfDetailRepresentation;
                    if (null != lodRepresentation && lodRepresentation.Name == lodName)
                    {
                        DefaultLodRepresentation = lodRepresentation;
                        break;
                    }
                }
            }

            if (DefaultLodRepresentation == null)
            {
                if (CadComponentDefinition.ActiveLevelOfDetailRepresentation != null)
                {
                    DefaultLodRepresentation = CadComponentDefinition.ActiveLevelOfDetailRepresentation;
                }
            }

            return DefaultLodRepresentation;
        }

        /// <summary>
        /// Reads the connector class name stored with the document and resolves it to a class file
        /// path. Any exception, or an empty class name, yields an empty string.
        /// </summary>
        private string GetAssetConnectorClassPath()
        {
            string connectorClassPath = string.Empty;

            try
            {
                AssetConnectorInformation assetInfo = new AssetConnectorInformation(Document);
                assetInfo.Read();

                if (!string.IsNullOrEmpty(assetInfo.ConnectorClassName))
                {
                    connectorClassPath = AssetDataService.GetConnectorClassFilePath(assetInfo.ConnectorClassName);
                }
            }
            catch (Exception) { }

            return connectorClassPath;
        }
 

        /// <summary>
        /// Names the variant blocks, then generates DWGs with a controller: serially when there are
        /// no variants or the UseParallelVariantProcessor installation setting (default true) is
        /// off, and in parallel otherwise. It always returns true and reports failure only by
        /// throwing.
        /// </summary>
        private bool Generate2dAssets(Family family, Publish2dDWGOptions options2d, PublishContext publishContext)
        {
            // Generate variant blocks.
            if (family.HasVariants)
            {
                family.GenerateVariantBlockNames();
            }

            bool useParallelProcessor = InstallationSettings.GetSetting("UseParallelVariantProcessor", true);

            AssetDwgGenerationController controller = new AssetDwgGenerationController(family.Variants, options2d, publishContext);

            if (!family.HasVariants || !useParallelProcessor)
            {
                // Only the serial path receives this instance, which it can call back into for
                // generation.
                controller.SerialAssetDwgGeneration(this);
            }
            else
            {
                controller.ParallelAssetDwgGeneration();
            }

            return true;
        }

        /// <summary>
        /// During the publishing progress, DWG occupies some files under /AssetFamilyFolder/ and /AssetFamilyFolder/2D/ will not be deleted.
        /// </summary>
        /// <param name="publishAssetDirectory"></param>
        private void DeleteUnwantedFilesFromPublishDirectory(string publishAssetDirectory)
        {
            // Removes OldVersions folders and lock files from the family folder and its 2d
            // subfolder, then .errorLog files from the family folder only. The first exception
            // stops the remaining deletions silently.
            try
            {
                if (!Directory.Exists(publishAssetDirectory))
                {
                    return;
                }

                DirectoryInfo backupDir = new DirectoryInfo(Path.Combine(publishAssetDirectory, "OldVersions"));
                if (backupDir.Exists)
                {
                    backupDir.Delete(true);
                }

                // Delete lock file
                string lockFileName = Path.Combine(publishAssetDirectory, "lockfile.lck");
                if (File.Exists(lockFileName))
                {
                    File.Delete(lockFileName);
                }

                string dwgFolder = Path.Combine(publishAssetDirectory, "2d");
                string dwgLockFileName = Path.Combine(dwgFolder, "lockfile.lck");
                if (File.Exists(dwgLockFileName))
                {
                    File.Delete(dwgLockFileName);
                }

                DirectoryInfo dwgBackupDir = new DirectoryInfo(Path.Combine(dwgFolder, "OldVersions"));
                if (dwgBackupDir.Exists)
                {
                    dwgBackupDir.Delete(true);
                }

                foreach (string fileName in Directory.GetFiles(publishAssetDirectory))
                {
                    if (Path.GetExtension(fileName).Equals(".errorLog", StringComparison.OrdinalIgnoreCase))
                    {
                        File.Delete(fileName);
                    }
                }
            }
            catch (Exception)
            {
                
            }
        }

        /// <summary>
        /// The Document parameter hides the property of the same name. Variant data is added to the
        /// family and block names are regenerated before the variant is looked up by a
        /// case-insensitive, current-culture name match.
        /// </summary>
        private void Generate2dAssetForVariant(Document Document, Family family, string variantName, Publish2dDWGOptions options2d)
        {
            //  Generate variant blocks.
            PublishUtilitiesWrapper.Implementation.AddVariantDataToFamily(Document, family);

            if (family.HasVariants)
            {
                family.GenerateVariantBlockNames();
            }

            Variant variant = null;

            foreach (Variant v in family.Variants)
            {
                if (v.VariantName.Equals(variantName, StringComparison.CurrentCultureIgnoreCase))
                {
                    variant = v;
                    break;
                }
            }

            // An unknown variant name produces no DWG and no error.
            if (variant == null)
            {
                // Not generating DWG because variant was not found.
                return;
            }

            // Writes the variant's data into the options before generation; the options are
            // cleared again afterwards so they carry no data from this variant.
            AssetDwgGenerationController.AddVariantInformationToPublishOptions(1, variant, ref options2d, false, false);

            Generate2DAsset(options2d, variant);

            AssetDwgGenerationController.ClearVariantSpecificInformationFromPublishOptions(ref options2d);
        }

        /// <summary>
        /// Convert the unit and expression string based on the local unit. (Except catalogue columns)
        /// </summary>
        /// <param name="variants"> Variants </param>
        /// <returns> True if all variants are converted successfully. False otherwise. </returns>
        private bool UpdateVariantsWithLocalUnit(ICollection<VariantViewModel> variants)
        {
            // Collects the document's key parameters with their unit types; failing to collect
            // them returns false at once.
            List<InventorParameter> inventorParameters = new List<InventorParameter>();

            // Get the parameter unit type and calculate the correct expression string with loc
            if (!AssetVariantsHelper.GetInventorCurrentDocumentKeyParameters(inventorParameters, Document))
            {
                return false;
            }

            bool isValid = true;
            // Only numeric parameters are rewritten; category tag and material category parameters
            // keep their values as they are.
            foreach (VariantViewModel variant in variants)
            {
                // Update all parameters with the correct units and value.
                // Skip catalogue columns
                foreach (string parameter in variant.Parameters.Keys.ToList())
                {
                    // Find the inventor parameter unit type based on the local unit
                    InventorParameter selectedInventorParameter = inventorParameters.FirstOrDefault(b => b.ParameterName == parameter);
                    // A variant parameter missing from the document's key parameters returns false
                    // at once. Variants already processed keep their rewritten values.
                    if (selectedInventorParameter == null)
                    {
                        return false;
                    }

                    if (selectedInventorParameter.ParameterType != AssetVariantsHelper.GetInventorParameterTypeString(VariantsColumnType.CategoryTag, Document) &&
                        selectedInventorParameter.ParameterType != AssetVariantsHelper.GetInventorParameterTypeString(VariantsColumnType.MaterialCategory, Document))
                    {
                        double value;
                        // The stored value is normalized to invariant-culture form before parsing,
                        // so "2,5" from a comma-decimal culture can parse as 2.5.
                        var expressionString = variant.Parameters[parameter].ToString().ConvertDoubleStringToInvariantCulture();
                        if (double.TryParse(expressionString, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                        {
                            // If there is no expression for this parameter, change the expression value in local unit and keep the original unit in data base.
                            Parameter selectedParameter = AssetVariantsHelper.GetInventorParameter(parameter, Document);
                            // A parameter without an expression list gets its database-unit value
                            // rewritten as an expression in the local unit; one with an expression
                            // list gets a matched expression for that value.
                            if (selectedParameter.ExpressionList == null || (selectedParameter.ExpressionList != null && selectedParameter.ExpressionList.Count == 0))
                            {
                                variant.Parameters[parameter] = AssetVariantsHelper.GetParameterExpressionFromDatabaseUnit(value, selectedInventorParameter.ParameterType, Document);
                            }
                            else
                            {
                                // If there's expression for this parameter, calculate the correct expression string with local unit.
                                variant.Parameters[parameter] = AssetVariantsHelper.GetMatchedExpressionString(parameter, value, Document);
                            }
                        }
                        else
                        {
                            // An unparseable value marks the result invalid but does not stop
                            // processing the remaining parameters.
                            isValid = false;
                        }
                    }
                }
            }

            return isValid;
        }

        /// <summary>
        /// Per-asset scratch folder under the system temp path, for example Path.GetTempPath()
        /// combined with "Pump"; GetDwgFilePath, Generate2DRepresentation and ClearTempFiles all
        /// use it.
        /// </summary>
        private string GetTargetDwgFileDirectory(string AssetName)
        {
            return Path.Combine(Path.GetTempPath(), AssetName);
        }

        /// <summary>
        /// Copies the asset into the scratch folder and builds a minimal in-memory family, then
        /// generates either one variant's DWG or all DWGs there. The returned path is computed
        /// before generation and does not depend on its success.
        /// </summary>
        private string Generate2DRepresentation(PublishContext context, string variantName = "")
        {
            string dwgFileFullName = string.Empty;
            string assetPubDir = GetTargetDwgFileDirectory(context.PublishInput.AssetName);
            string modelFileFullName = string.Empty;

            modelFileFullName = PublishUtilitiesWrapper.Implementation.CopyAssetFiles(Document, context.PublishInput.AssetName, assetPubDir);

            // Generate Family.xml
            Family family = new Family()
            {
                Id = context.PublishInput.FamilyID != Guid.Empty ? context.PublishInput.FamilyID : Guid.NewGuid(),
                DisplayName = context.PublishInput.AssetName,
                Thumbnail = context.PublishOutput.ThumbnailFileName,
                Component = context.PublishInput.ComponentFileName,

                SavedByVersionEnum = FactoryCore.CurrentCodeVersion,
                ConsumableByVersionEnum = FactoryCore.CurrentFileFormatVersion,
            };

            if (!string.IsNullOrEmpty(variantName))
            {
                dwgFileFullName = PublishUtilitiesWrapper.Implementation.Get2dAssetVariantOutputDwgFilePath(assetPubDir, context.PublishInput.AssetName, variantName);
            }
            else
            {
                dwgFileFullName = PublishUtilitiesWrapper.Implementation.Get2dAssetOutputDwgFilePath(assetPubDir, context.PublishInput.AssetName);
            }

            FileUtil.DeleteDirectory(dwgFileFullName, true, true);

            // Hard-code for 2d dwg generation
            AnnotationSettings annotationSettings = AnnotationSettings;

            Publish2dDWGOptions options2d = new Publish2dDWGOptions()
            {
                AssetFamilyFolder = assetPubDir,
                AssetModelFileName = modelFileFullName,
                AssetName = context.PublishInput.AssetName,
                AssetPublishing = true,
                FamilyId = family.Id,
                FamilyThumbnailName = string.Empty, // Not used in this criteria
                ViewDesignViewRepresentation = context.PublishSettings.DesignViewRepresentation,
                ViewPositionalRepresentation = context.PublishSettings.PositionalRepresentation,
                ViewLODRepresentation = context.PublishSettings.LevelOfDetailRepresentation,
                ViewStyle = context.PublishSettings.DrawingViewStyle,
                AnnotationFontName = annotationSettings.AnnotationFontName,
                AnnotationFontHeightValue = annotationSettings.AnnotationFontHeightValue,
                AnnotationDescriptorOnFloor = annotationSettings.VerticalAlignment == AnnotationVerticalAlignment.BottomAndCenter,
                AnnotationAssetTagOnFloor = annotationSettings.VerticalAlignment == AnnotationVerticalAlignment.BottomAndCenter
            };

            // A sketch is used only when 2D output is constructed from geometry.
            if (context.PublishSettings.Generate2D == Generate2D.ConstructedFromGeometry)
            {
                options2d.ViewSketchName = context.PublishSettings.Sketch;
            }

            if (!string.IsNullOrEmpty(variantName))
            {
                Generate2dAssetForVariant(Document, family, variantName, options2d);
            }
            else
            {
                Generate2dAssets(family, options2d, context);
            }

            return dwgFileFullName;
        }

        /// <summary>
        /// Returns the expected preview DWG path for the asset or for one variant, and regenerates
        /// it when the file is missing or the caller reports changed settings. A null context
        /// yields an empty string.
        /// </summary>
        public override string GetDwgFilePath(PublishContext context, bool isContextSettingChanged, string variantName = "")
        {
            string dwgFileFullName = string.Empty;

            if (context != null)
            {
                if (!string.IsNullOrEmpty(variantName))
                {
                    // Only handle variant works
                    dwgFileFullName = PublishUtilitiesWrapper.Implementation.Get2dAssetVariantOutputDwgFilePath(GetTargetDwgFileDirectory(context.PublishInput.AssetName), context.PublishInput.AssetName, variantName);

                    // re-generate 2d assets if:
                    // 1) 2d dwg file doesn't exist
                    // 2) the publish setting changed
                    if (!File.Exists(dwgFileFullName)
                        || isContextSettingChanged)
                    {
                        Generate2DRepresentation(context, variantName);
                    }
                }
                else
                {
                    dwgFileFullName = PublishUtilitiesWrapper.Implementation.Get2dAssetOutputDwgFilePath(GetTargetDwgFileDirectory(context.PublishInput.AssetName), context.PublishInput.AssetName);

                    // re-generate 2d assets if:
                    // 1) 2d dwg file doesn't exist
                    // 2) the publish setting changed
                    if (!File.Exists(dwgFileFullName)
                        || isContextSettingChanged)
                    {
                        Generate2DRepresentation(context);
                    }
                }
            }

            return dwgFileFullName;
        }

        /// <summary>
        /// Deletes the whole scratch folder that GetDwgFilePath generates preview DWGs into for
        /// this asset name.
        /// </summary>
        public override void ClearTempFiles(string AssetName)
        {
            FileUtil.DeleteDirectory(GetTargetDwgFileDirectory(AssetName), false, true);
        }
        #endregion
    }
}
