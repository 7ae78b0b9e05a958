/*
 * Builds factory data models from an AutoCAD drawing database and writes asset updates back to it.
 * BuildFactoryDataModel opens one transaction and adds a layout, process and MFA domain for each
 * flag that is set. The layout domain comes from the entity handlers registered under "ACAD". The
 * process and MFA domains reuse the layout's asset list when it was built. BuildAssetInstanceModel
 * turns one block reference into an asset model. It reads stored strings, block XData and layer
 * data, and can record the reference's layer in a shared layer set. The other helpers convert
 * transforms to position matrices, collect and convert layers, replace an asset with its latest
 * version, and locate and load an xref drawing.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Factory.AutoCAD.Core.DwgResources;
using Autodesk.Factory.AutoCAD.Core.Utilities;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.Core.Data.FactoryDataModel.Entities;
using Autodesk.Factory.Core.DataModel;
using Autodesk.Factory.Core.Settings;
using Autodesk.Factory.FactoryHost;
using Autodesk.Factory.Utils;
using Autodesk.Factory.Common.Dwg;
using Autodesk.Factory.Core.FDMUtils;
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Media3D;
using ADBexception = Autodesk.AutoCAD.Runtime.Exception;

namespace Autodesk.Factory.DwgUtils
{
    public static partial class FDSModelExtensions
    {
        #region [Public methods]
        #region [Factory Domain Model]
        /// <summary>
        /// Converts one asset block reference into a FactoryAssetInstanceModel. The transform
        /// argument is the placement of the space that holds the reference and is combined with the
        /// reference's own block transform. When factoryLayersSet is given, the reference's layer
        /// is added to it if no layer of that name is present yet, so callers can collect the
        /// layers used by assets while they walk them.
        /// </summary>
        internal static FactoryAssetInstanceModel BuildAssetInstanceModel(this BlockReference assetReference, Matrix3d transform,
            Transaction transaction, HashSet<FactoryLayerModel> factoryLayersSet = null)
        {
            // The transaction is checked before any object is opened, because every later read
            // goes through it.
            if (transaction == null)
            {
                throw new ArgumentNullException("transaction");
            }

            // This is the block definition the reference points to; its XData is scanned near the
            // end for FAMILY_ID and VARIANT_ID.
            BlockTableRecord owningBlock = (BlockTableRecord)transaction.GetObject(assetReference.BlockTableRecord, OpenMode.ForRead);
            FactoryAssetInstanceModel newModel;
            string familyName, instanceName, instanceGuid, systemKeyParameters;
            string userKeyParameters;
            string assetInstanceInstanceProperties;
            string assetInstanceBoundingBox;
            string assetInstancePivot;
            string factoryVersionNumber;
            DwgAssetIdentifier.GetAssetInstanceInfo(
                assetReference.Id,
                transaction,
                out familyName,
                out instanceName,
                out instanceGuid,
                out factoryVersionNumber,
                out systemKeyParameters,
                out assetInstanceInstanceProperties,
                out userKeyParameters,
                out assetInstanceBoundingBox,
                out assetInstancePivot);

            // A reference with no stored GUID gets a fresh random one, so its EntityId differs on
            // each build unless the GUID is saved elsewhere.
            if (string.IsNullOrWhiteSpace(instanceGuid))
            {
                instanceGuid = Guid.NewGuid().ToString();
            }

            // Each stored string is deserialized only when it is non-empty; otherwise the freshly
            // created default above is kept.
            var systemKeyParametersList = new List<AssetKeyParameter>();
            if (!string.IsNullOrEmpty(systemKeyParameters))
            {
                systemKeyParametersList = Autodesk.Factory.Utils.SerializableUtil.DeserializeFromString<List<AssetKeyParameter>>(systemKeyParameters);
            }

            var userKeyParametersList = new List<AssetKeyParameter>();
            if (!string.IsNullOrEmpty(userKeyParameters))
            {
                userKeyParametersList = Autodesk.Factory.Utils.SerializableUtil.DeserializeFromString<List<AssetKeyParameter>>(userKeyParameters);
            }

            // Only the system key parameters are sorted, by name ignoring case, so "width" and
            // "Height" become Height, width; user parameters keep their stored order.
            systemKeyParametersList.Sort((x, y) => String.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase));

            var instanceProperties = FactoryAssetInstancePropertyModel.Create();
            if (!string.IsNullOrEmpty(assetInstanceInstanceProperties))
            {
                instanceProperties = Autodesk.Factory.Utils.SerializableUtil.DeserializeFromString<FactoryAssetInstancePropertyModel>(assetInstanceInstanceProperties);
            }

            // With no stored bounding box the model keeps a default-constructed Rect3D, and
            // likewise a default Matrix3D for the pivot below.
            Rect3D boundingBox = new Rect3D();
            if (!string.IsNullOrEmpty(assetInstanceBoundingBox))
            {
                boundingBox = Autodesk.Factory.Utils.SerializableUtil.DeserializeFromString<Rect3D>(assetInstanceBoundingBox);
            }

            Matrix3D pivot = new Matrix3D();
            if (!string.IsNullOrEmpty(assetInstancePivot))
            {
                pivot = Autodesk.Factory.Utils.SerializableUtil.DeserializeFromString<Matrix3D>(assetInstancePivot);
            }

            newModel = new FactoryAssetInstanceModel
            {
                InstanceName = instanceName
            };

            #region [Entity]
            newModel.EntityId = instanceGuid;
            #endregion

            #region [AssetInstance Specific]
            newModel.Recipe = new RecipeDefinition()
            {
                FamilyName = familyName,
                Version = factoryVersionNumber
            };
            newModel.KeyParameterList = systemKeyParametersList;
            newModel.NonKeyParameterList = userKeyParametersList;
            // VariantID stays empty unless the block definition's XData supplies a VARIANT_ID
            // entry.
            newModel.VariantID = string.Empty;
            newModel.InstanceProperties = instanceProperties;
            newModel.BoundingBox = boundingBox;
            newModel.Pivot = pivot;
            #endregion

            // Strips any xref prefix, so an asset on "Hall|Conveyors" reports "Conveyors".
            newModel.LayerName = FDSModelExtensions.GetOriginalLayerName(assetReference.Layer);

            string npls_Model;
            // NPLS data is deserialized and attached only when the lookup reports that it exists;
            // otherwise NPLS_Model is left unset.
            if (DwgAssetIdentifier.GetAssetInstanceNPLSInfo(assetReference.Id, transaction,  out npls_Model))
            {
                AssetNPLSModel modelNPLS = new AssetNPLSModel();
                modelNPLS = Autodesk.Factory.Utils.SerializableUtil.DeserializeFromString<AssetNPLSModel>(npls_Model);
                newModel.NPLS_Model = modelNPLS;
            }

            if (factoryLayersSet != null)
            {
                // The layer set is searched by name ignoring case; SingleOrDefault throws if two
                // entries share a name, so the set must hold at most one layer per name.
                if (factoryLayersSet.SingleOrDefault(layer => layer.LayerName.Equals(newModel.LayerName, StringComparison.OrdinalIgnoreCase)) == null)
                {
                    LayerTableRecord layer = transaction.GetObject(assetReference.LayerId, OpenMode.ForRead) as LayerTableRecord;
                    // A layer added here is created with ApplyColorTo3DAssets false, unlike layers
                    // collected by GetFactoryLayersSet.
                    FactoryLayerModel factoryLayer = CreateLayerModel(assetReference.Database, layer, false);
                    factoryLayersSet.Add(factoryLayer);
                }
            }

            // The block transform is applied to points first and the outer transform second,
            // because (transform * BlockTransform) * p equals transform * (BlockTransform * p).
            var transformedMatrix = transform * assetReference.BlockTransform;

            // The drawing's units conversion factor is passed to the matrix conversion so the
            // stored position uses the model's units.
            var unitsConversion = DatabaseUtilities.GetUnitsConversionFactor(assetReference.Database);
            newModel.Position = transformedMatrix.ConvertToMatrix3D(unitsConversion);

            ResultBuffer resultBuffer = owningBlock.XData;
            if (resultBuffer != null)
            {
                // XData is read as marker/value pairs: when an ASCII string equals FAMILY_ID or
                // VARIANT_ID, the entry right after it is cast to string and taken as the value.
                TypedValue[] values = resultBuffer.AsArray();
                for (int i = 0; i < values.Length; i++)
                {
                    if (values[i].TypeCode == (int)DxfCode.ExtendedDataAsciiString)
                    {
                        if (values[i].Value.Equals("FAMILY_ID"))
                        {
                            newModel.Recipe.AssetID = (string)values[i + 1].Value;
                        }
                        else if (values[i].Value.Equals("VARIANT_ID"))
                        {
                            newModel.VariantID = (string)values[i + 1].Value;
                        }
                    }
                }
            }

            // Keeping the ObjectId lets UpdateAssetInstanceToLatestVersion find this block
            // reference again.
            newModel.NativeObject = assetReference.Id;

            newModel.InitPropertiesEvaluator(Host.StringValueConverter);

            return newModel;
        }
        
        /// <summary>
        /// Builds a FactoryModel whose domains match the DomainType flags, tested in the order
        /// Layout, Process, MFA. For example, Layout|MFA adds the layout domain and then the MFA
        /// domain, and the MFA domain reuses the layout's asset list instead of reading the drawing
        /// again.
        /// </summary>
        internal static FactoryModel BuildFactoryDataModel(this Database database, DomainType domainTypes)
        {
            FactoryModel factoryModel = new FactoryModel();

            // The helper stays alive for the whole transaction and is disposed only after the
            // transaction ends.
            using (new ResetWorkingDatabaseHelper(database))
            {
                using (Transaction transaction = database.TransactionManager.StartTransaction())
                {
                    FactoryLayoutModel layoutModel = null;
                    if ((domainTypes & DomainType.Layout) == DomainType.Layout)
                    {
                        layoutModel = database.CreateFactoryLayoutModel(transaction, factoryModel);
                        factoryModel.Domains.Add(layoutModel);
                    }

                    if ((domainTypes & DomainType.Process) == DomainType.Process)
                    {
                        FactoryProcessModel processModel = null;
                        // A stored process domain is extended with stations taken from the asset
                        // instances. If nothing is stored, or the stored domain is not a
                        // FactoryProcessModel, an empty process model is added instead.
                        FactoryModel storedModel = LoadProcessDomain(database);

                        if (storedModel != null)
                        {
                            processModel = storedModel.ProcessDomain as FactoryProcessModel;
                        }

                        if (processModel != null)
                        {
                            // Reuses the layout's assets when that domain was built; otherwise the
                            // assets are built from the database with no layer set.
                            List<FactoryAssetInstanceModel> factoryAssetInstances =
                                (layoutModel != null) ? layoutModel.AssetInstanceList : BuildAssetInstanceList(database, null);

                            foreach (FactoryAssetInstanceModel instance in factoryAssetInstances)
                            {
                                DMStation station = instance.LoadProcessDataFromAssetInstance();
                                if (station != null)
                                {
                                    // Each station takes its asset's EntityId so stations and
                                    // asset instances can be matched by id.
                                    station.EntityId = instance.EntityId;
                                    processModel.StationList.Add(station);
                                }
                            }
                        }
                        else
                        {
                            processModel = new FactoryProcessModel();
                        }

                        factoryModel.Domains.Add(processModel);
                    }

                    if ((domainTypes & DomainType.MFA) == DomainType.MFA)
                    {
                        List<FactoryAssetInstanceModel> factoryAssetInstances =
                            (layoutModel != null) ? layoutModel.AssetInstanceList : BuildAssetInstanceList(database, null);

                        var mfaModel = new FactoryMFAModel
                        {
                            StationList = database.BuildMFAStationList(factoryAssetInstances),
                            OperatationList = new List<MFAOperation>(),
                            OperationConnectionList = new List<MFAOperationConnection>(),
                            ProductList = database.BuildMFAProductList(),
                            OperationProductList = new List<MFAOperationProduct>()
                        };

                        // Operations, connections and operation products are filled into the lists
                        // the initializer created, using the stations and products already built.
                        database.BuildOperationsAndConnections(mfaModel.StationList, mfaModel.OperatationList, mfaModel.OperationConnectionList, mfaModel.ProductList, mfaModel.OperationProductList);

                        mfaModel.Settings = database.BuildMFASettings();

                        factoryModel.Domains.Add(mfaModel);
                    }

                    // The transaction is committed even though this method only reads.
                    transaction.Commit();
                }
            }

            return factoryModel;
        }

        /// <summary>
        /// Collects every layout entity kind through the handlers registered under "ACAD". Each
        /// list is replaced only when a handler for that type exists; otherwise the asset,
        /// sublayout and floor lists stay empty from the initializer.
        /// </summary>
        private static FactoryLayoutModel CreateFactoryLayoutModel(this Database database, Transaction transaction, FactoryModel factoryModel)
        {
            if (transaction == null)
            {
                throw new ArgumentNullException("transaction");
            }

            // LayoutName is the drawing file name without folder or extension, so Plant.dwg gives
            // "Plant".
            var layoutModel = new FactoryLayoutModel
            {
                LayoutFilePath = database.Filename,
                DocumentUnit = DBUnitUtils.GetLengthUnitType(database).ToString(),
                LayoutName = Path.GetFileNameWithoutExtension(database.Filename),
                InventorProjectName = database.GetInventorProjectFile(),
                AssetInstanceList = new List<FactoryAssetInstanceModel>(),
                SublayoutInstanceList = new List<FactorySublayoutInstanceModel>(),
                FactoryFloorList = new List<FactoryFloor>() 
            };

            var registry = EntityHandlerRegistry.RegistryCache["ACAD"];

            var layerHandler = registry.GetHandler(typeof(FactoryLayerModel));
            if (layerHandler != null)
            {
                layoutModel.FactoryLayerList = layerHandler.GetAllEntities(database).Cast<FactoryLayerModel>().ToList();
            }

            var DWGUnderlayHandler = registry.GetHandler(typeof(DWGUnderlayEntity));
            if (DWGUnderlayHandler != null)
            {
                layoutModel.DWGUnderlayInstanceList = DWGUnderlayHandler.GetAllEntities(database).Cast<DWGUnderlayEntity>().ToList();
            }

            var pointCloudHandler = registry.GetHandler(typeof(PointCloudEntity));
            if (pointCloudHandler != null)
            {
                layoutModel.PointCloudInstanceList = pointCloudHandler.GetAllEntities(database).Cast<PointCloudEntity>().ToList();
            }

            var factoryFloorHandler = registry.GetHandler(typeof(FactoryFloor));
            if (factoryFloorHandler != null)
            {
                layoutModel.FactoryFloorList = factoryFloorHandler.GetAllEntities(database).Cast<FactoryFloor>().ToList();
            }

            var assetInstanceHandler = registry.GetHandler(typeof(FactoryAssetInstanceModel));
            if (assetInstanceHandler != null)
            {
                layoutModel.AssetInstanceList = assetInstanceHandler.GetAllEntities(database).Cast<FactoryAssetInstanceModel>().ToList();
            }

            var sublayoutInstanceHandler = registry.GetHandler(typeof(FactorySublayoutInstanceModel));
            if (sublayoutInstanceHandler != null)
            {
                layoutModel.SublayoutInstanceList = sublayoutInstanceHandler.GetAllEntities(database).Cast<FactorySublayoutInstanceModel>().ToList();
            }

            // Assets and sublayouts are sorted by EntityId and layers by name, each ignoring case,
            // so the lists have a stable order from one build to the next.
            layoutModel.AssetInstanceList.Sort((x, y) => String.Compare(x.EntityId, y.EntityId, StringComparison.OrdinalIgnoreCase));
            layoutModel.SublayoutInstanceList.Sort((x, y) => String.Compare(x.EntityId, y.EntityId, StringComparison.OrdinalIgnoreCase));
            layoutModel.FactoryLayerList.Sort((x, y) => String.Compare(x.LayerName, y.LayerName, StringComparison.OrdinalIgnoreCase));

            return layoutModel;
        }

        /// <summary>
        /// Returns the process domain stored in the drawing when one loads. It returns null if the
        /// stored domain is not a FactoryProcessModel. Only when nothing is stored is the model
        /// rebuilt from custom objects.
        /// </summary>
        internal static FactoryProcessModel CreateFactoryProcessModel(this Database database, FactoryLayoutModel layoutModel)
        {
            // Check if ACAD  Process Model exists & load.
            FactoryModel model = LoadProcessDomain(database);
            if (model != null)
            {
                return model.ProcessDomain as FactoryProcessModel;
            }
            // else build it from the custom objects
            return database.LoadFactoryProcessModelFromCustomObject(layoutModel);
        }

        /// <summary>
        /// Rebuilds a process model in four steps that each fill the same instance: stations and
        /// operations, then operation connections, then operator travel times, then domain
        /// settings.
        /// </summary>
        public static FactoryProcessModel LoadFactoryProcessModelFromCustomObject(this Database database, FactoryLayoutModel layoutModel)
        {
            var process = new FactoryProcessModel();

            // With no layout model a null asset list is passed to the station builder.
            database.BuildDMStationsAndOperations(process, layoutModel != null ? layoutModel.AssetInstanceList : null);
            
            database.BuildDMOperationConnections(process);

            database.SetTravalTimeMatirxForOperator(process);

            database.RetrieveProcessDomainSettings(process);

            return process;
        }
        #endregion
       
        /// <summary>
        /// Turns a placement matrix into a 4x4 array with the uniform scale removed, transposed so
        /// the translation sits in the last row, and the translation multiplied by unitsConversion.
        /// For example, scale 2, insertion point (10,0,0) and factor 25.4 give rotation entries
        /// halved and result[3,0] = 254.
        /// </summary>
        internal static double[,] GetPositionMatrix(this Matrix3d transform, double unitsConversion)
   {
            var scale = transform.GetScale();
            var cs = transform.CoordinateSystem3d;
            var insertionPoint = cs.Origin;
            var origin = new Point3d(0.0, 0.0, 0.0);
            var scaling = Matrix3d.Scaling(1.0 / scale, origin);
            // PostMultiplyBy gives scaling * transform, which divides the rotation part by the
            // scale; the translation it also divides is overwritten below.
            var unscaled = scaling.PostMultiplyBy(transform);
            var values = unscaled.ToArray();
            double[,] result = new double[4, 4];

            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    // Writing values[i*4+j] to result[j,i] transposes the row-major array and
                    // rounds each entry with the FDM rounding rule.
                    result[j, i] = FDMUtils.GetFDMRoundedValue(values[i * 4 + j]);
                }
            }
            // The translation row is taken from the unscaled insertion point times the units
            // factor, replacing the entries copied above.
            var scaledInsertionPoint = insertionPoint.MultiplyBy(unitsConversion);
            result[3, 0] = FDMUtils.GetFDMRoundedValue(scaledInsertionPoint.X);
            result[3, 1] = FDMUtils.GetFDMRoundedValue(scaledInsertionPoint.Y);
            result[3, 2] = FDMUtils.GetFDMRoundedValue(scaledInsertionPoint.Z);
            return result;
        }

        /// <summary>
        /// Keeps the text after the last '|': "Hall|Walls" and "A|B|Walls" both give "Walls". A
        /// name with no bar, or whose only bar is the first character, is returned unchanged. A
        /// null name throws.
        /// </summary>
        public static string GetOriginalLayerName(this string name)
        {
            int index = name.LastIndexOf('|');
            if (index <= 0)
            {
                return name;
            }
            return name.Substring(index + 1);
        }

        internal static HashSet<FactoryLayerModel> GetFactoryLayersSet(this Database database, Transaction transaction)
        {
            HashSet<FactoryLayerModel> factoryLayers = new HashSet<FactoryLayerModel>();

            // A valid XrefBlockId marks the database as loaded through an xref; its file name
            // without extension is then the expected layer prefix.
            bool isXRefedDatabase = database.XrefBlockId.IsValid;
            string xrefDatabaseFileName = isXRefedDatabase ? Path.GetFileNameWithoutExtension(database.Filename) : string.Empty;

            LayerTable layerTable = transaction.GetObject(database.LayerTableId, OpenMode.ForRead) as LayerTable;
            foreach (ObjectId layerId in layerTable)
            {
                bool isFactoryLayer;
                if (LayerUtilities.GetFactoryLayerInfo(layerId, transaction, out isFactoryLayer))
                {
                    LayerTableRecord layer = transaction.GetObject(layerId, OpenMode.ForRead) as LayerTableRecord;
                    if (isXRefedDatabase)
                    {
                        // add layers corresponding to the grapihcs referenced in the xref
                        if (layer.IsDependent && layer.Name.StartsWith(xrefDatabaseFileName + "|", StringComparison.OrdinalIgnoreCase))
                        {
                            FactoryLayerModel factoryLayer = CreateLayerModel(database, layer, isFactoryLayer);
                            factoryLayers.Add(factoryLayer);
                        }
                    }
                    else
                    {
                        // add root layers
                        if (!layer.IsDependent)
                        {
                            FactoryLayerModel factoryLayer = CreateLayerModel(database, layer, isFactoryLayer);
                            factoryLayers.Add(factoryLayer);
                        }
                    }                    
                }
            }

            // Layer "0" is matched ignoring case and, if absent, is read from LayerZero and added
            // with ApplyColorTo3DAssets false.
            FactoryLayerModel zeroLayer = factoryLayers.SingleOrDefault(layer => layer.LayerName.Equals("0", StringComparison.OrdinalIgnoreCase));
            if (zeroLayer == null)
            {
                ObjectId zeroLayerId = database.LayerZero;
                LayerTableRecord layer = transaction.GetObject(zeroLayerId, OpenMode.ForRead) as LayerTableRecord;
                zeroLayer = CreateLayerModel(database, layer, false);
                factoryLayers.Add(zeroLayer);
            }

            return factoryLayers;
        }

        /// <summary>
        /// Converts a layer table record into a FactoryLayerModel. Dependent layers lose their xref
        /// prefix. Frozen layers are reported as off. The colour is reduced to RGB, and an ACI
        /// colour also keeps its index.
        /// </summary>
        private static FactoryLayerModel CreateLayerModel(Database database, LayerTableRecord layer, bool bApplyColorTo3DAssets)
        {
            FactoryLayerModel factoryLayer = new FactoryLayerModel
            {
                LayerName = layer.IsDependent ? GetOriginalLayerName(layer.Name) : layer.Name,
            };
            factoryLayer.NativeObject = factoryLayer.LayerName;
            factoryLayer.EntityId = factoryLayer.LayerName; // No EntityId For Layers available in AEC. Initializing this to LayerName which is unique..

            bool isLayerOff = layer.IsOff || layer.IsFrozen;

            factoryLayer.LayerOn = !isLayerOff;
            factoryLayer.ApplyColorTo3DAssets = bApplyColorTo3DAssets;

            FactoryLayerColor clr = null;
            if (layer.Color.IsByAci)
            {
                // The ACI index is looked up to a packed RGB value, and the shifts take red, green
                // and blue from bits 16, 8 and 0; 0x00FF8000 gives 255, 128, 0.
                uint argb = (uint)Autodesk.AutoCAD.Colors.EntityColor.LookUpRgb((byte)layer.Color.ColorIndex);
                clr = new FactoryLayerColor((byte)((argb >> 16) & 0xFF), (byte)((argb >> 8) & 0xFF), (byte)(argb & 0xFF));
                clr.ByACI = true;
                clr.ColorIndex = layer.Color.ColorIndex;
            }
            else
            {
                // Any colour not set by ACI takes its RGB straight from EntityColor, and ByACI
                // keeps its default value.
                clr = new FactoryLayerColor(layer.Color.EntityColor.Red, layer.Color.EntityColor.Green, layer.Color.EntityColor.Blue);
            }
            factoryLayer.LayerColor = clr;
            factoryLayer.NativeLayoutObject = database;
            return factoryLayer;
        }

        /// <summary>
        /// A project file found for the drawing overrides the Inventor project from the content
        /// settings; an empty or null result keeps the settings value.
        /// </summary>
        internal static string GetInventorProjectFile(this Database database)
        {
            string inventorProjectFileName = ContentSettings.CurrentSettings.InventorProjectForLibraries;
            string projectFileName = DwgInvUtils.GetInventorProjectFile(database);
            if (!string.IsNullOrEmpty(projectFileName))
            {
                inventorProjectFileName = projectFileName;
            }
            return inventorProjectFileName;
        }

        /// <summary>
        /// Replaces the asset's block reference through AssetUtils and returns true only when the
        /// replacement yields a non-null, valid ObjectId. With no NativeObject nothing is replaced,
        /// the method returns false, and the empty transaction is still committed.
        /// </summary>
        internal static bool UpdateAssetInstanceToLatestVersion(this Database database, FactoryAssetInstanceModel instance)
        {
            bool bStatus = false;
            using (new ResetWorkingDatabaseHelper(database))
            {
                using (Transaction transaction = database.TransactionManager.StartTransaction())
                {
                    if (instance.NativeObject != null)
                    {
                        Dictionary<string, string> keyParameters = new Dictionary<string, string>();

                        // Dictionary.Add throws on a repeated parameter name, so names in
                        // KeyParameterList must be unique, and they are compared with case.
                        foreach (var keyParam in instance.KeyParameterList)
                        {
                            keyParameters.Add(keyParam.Name, keyParam.Value);
                        }

                        // NativeObject is cast to ObjectId, as set by BuildAssetInstanceModel; the
                        // existing EntityId, name and NPLS data are carried over to the
                        // replacement.
                        ObjectId assetReferenceId = AssetUtils.ReplaceAssetInstance(
                                (ObjectId)instance.NativeObject,
                                transaction,
                                instance.Recipe.AssetID,
                                instance.InstanceName,
                                instance.EntityId,
                                keyParameters,
                                true,
                                instance.NPLS_Model);

                        if (!assetReferenceId.IsNull && assetReferenceId.IsValid)
                        {
                            bStatus = true;
                        }
                    }
                    transaction.Commit();
                }
            }
            return bStatus;
        }

        /// <summary>
        /// Locates and loads the drawing behind an xref block, trying three places in order. First
        /// the stored path is used as it is. If that file does not exist, the full path is resolved
        /// through the support search path. If that still gives nothing, only the bare file name is
        /// searched, so a stored "..\xrefs\Hall.dwg" that cannot be found leads to a search for
        /// "Hall.dwg". Returns null when no file is found.
        /// </summary>
        private static Database GetXrefDatabase(BlockTableRecord referencedBlock)
        {
            string filename = null;
            Database xrefDatabase = null;

            if (File.Exists(referencedBlock.PathName))
            {
                filename = referencedBlock.PathName;//fullFilename
            }
            else
            {
                // AutoCAD runtime exceptions from FindFile are swallowed so that the next lookup
                // step can run; other exception types are not caught.
                try
                {
                    // If attempted fullFilename doesn't exist, try to resolve it through support file search path
                    filename = HostApplicationServices.Current.FindFile(referencedBlock.PathName, referencedBlock.Database, FindFileHint.XRefDrawing);
                }
                catch (ADBexception)
                {
                }
            }

            if (string.IsNullOrEmpty(filename))
            {
                try
                {
                    //if fullFilename is invalid try to find the file using the file name and search paths
                    FileInfo fileInfo = new FileInfo(referencedBlock.PathName);
                    filename = HostApplicationServices.Current.FindFile(fileInfo.Name, referencedBlock.Database, FindFileHint.XRefDrawing);
                }
                catch (ADBexception)
                {
                }
            }

            if (!string.IsNullOrEmpty(filename))
            {
                // The database is loaded only when one of the lookups produced a non-empty file
                // name.
                xrefDatabase = DatabaseUtilities.LoadDwg(filename, false, false);
            }

            return xrefDatabase;
        }
        #endregion
    }
}
