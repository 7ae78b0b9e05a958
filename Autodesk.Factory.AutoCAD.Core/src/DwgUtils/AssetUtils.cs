/*
 * Imports asset geometry from DWG files into the drawing and keeps placed asset and sublayout
 * block references, their annotation attributes and their stored asset data in step with instance
 * models. GetBlockDefFromFile is the shared import path: it reads the asset file into a side
 * database, clones one block under a name from ComposeForBlockName, then restores draw order and
 * moves annotation entities onto the current database's layers and text style. The add, replace
 * and update methods request DWG representations from Library in batches, swap definitions,
 * rescale by UnitFactor and reposition through ConvertMatrix3DToMatrix3d. Methods that take a
 * Transaction leave committing it to the caller.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Rect3D = System.Windows.Media.Media3D.Rect3D;
using Matrix3D = System.Windows.Media.Media3D.Matrix3D;
using System.Linq;
using Autodesk.Factory.Linq;
using System.Net;
using Autodesk.Factory.AutoCAD.DatabaseServices;
using AutoCad = Autodesk.AutoCAD;
using Autodesk.Factory.Common.Dwg;
using Autodesk.Factory.Common;
using Autodesk.Factory.AutoCAD.Core.Utilities;
using Autodesk.Factory.Core.Main;
using Autodesk.Factory.AutoCAD.Core.DwgResources;
using System.Globalization;
using Autodesk.Factory.AutoCAD.Runtime;
using Autodesk.Factory.AutoCAD.Utilities;
using Autodesk.Factory.AssetLibrary;
using Autodesk.Factory.FactoryHost;
using Autodesk.Factory.Utils;
using Autodesk.Factory.FactoryApiCurrency.AssetLibrary;
using Autodesk.Factory.Core.AssetService.Objects;
using Autodesk.Factory.Core.AssetPublish.Objects;
using Autodesk.Factory.Core.Settings;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.Core.AssetVariant.Utilities;
using Autodesk.Factory.Core;
using Autodesk.Factory.AutoCAD.Core;
using Autodesk.Factory.AutoCAD.Core.DataModel;
using Autodesk.Factory.Core.AssetInstance;
using Autodesk.Factory.Models;
using System.Collections.ObjectModel;
using Autodesk.Factory.FactoryApiCurrency;
using Autodesk.Factory.Core.Misc;
using FactoryDatabase = Autodesk.Factory.AutoCAD.Models.FactoryDatabase;

namespace Autodesk.Factory.DwgUtils
{
    /// <summary>
    /// Utilities for asset and asset instances
    /// </summary>
    public static class AssetUtils
    {
        #region Static Fields

        /// <summary>
        /// Constant for Pi
        /// </summary>
        private const double kPi = 3.141592653589793;

        #endregion

        #region Public Methods

        /// <summary>
        /// Get block definition from external file;
        /// this function will clone block definition from the other database into the current one
        /// </summary>
        /// <param name="currentDatabase">The current database</param>
        /// <param name="fileName">File name of the external database file</param>
        /// <param name="blockName">Target block name in the current database</param>
        /// <param name="context">asset instance context information to create a asset block record in the external database</param>
        /// <param name="transaction">The transaction of the current database</param>
        public static ObjectId GetBlockDefFromFile(Database currentDatabase, string fileName, string blockName, AssetInstanceContext context, Transaction transaction)
        {
            // Returns the id of a block definition named blockName in currentDatabase. An existing
            // definition of that name is reused unless the context has a non-parallel landing
            // surface. Otherwise the DWG at fileName is read into a side database, one block is
            // chosen and cloned in, and the clone is renamed and post-processed. If no block
            // qualifies, the file's whole model space is inserted as the block instead.
            // ObjectId.Null comes back only when that insert yields a null or invalid id. The
            // caller must commit the transaction.
            System.Diagnostics.Trace.WriteLine("Enter AssetUtils::GetBlockDefFromFile()");

            if (null == currentDatabase)
            {
                throw new ArgumentNullException("currentDatabase");
            }

            if (String.IsNullOrEmpty(blockName))
            {
                throw new ArgumentNullException("blockName");
            }

            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            if (null == transaction)
            {
                throw new ArgumentNullException("transaction");
            }

            // The block table is opened for read through the caller's transaction; after cloning,
            // the same table object is read again to find the new record by name.
            BlockTable blockTable = (BlockTable)transaction.GetObject(currentDatabase.BlockTableId, OpenMode.ForRead, false);
            bool hasSameBlockName = blockTable.Has(blockName);

            // With a non-parallel landing surface, an existing definition of the same name is
            // erased and the flag cleared, so the file is imported afresh below instead of the
            // definition being reused.
            if (hasSameBlockName && context.HasNonParallelLandingSurface)
            {
                ObjectId existingBlockRecordId = blockTable[blockName];
                BlockTableRecord existingBlockTableRecord = transaction.GetObject(existingBlockRecordId, OpenMode.ForWrite) as BlockTableRecord;
                if (null != existingBlockTableRecord)
                    existingBlockTableRecord.Erase();

                hasSameBlockName = false;
            }

            if (hasSameBlockName == true)
            {
                System.Diagnostics.Trace.WriteLine("Leave AssetUtils::GetBlockDefFromFile(): the blockTable has a block with the same name.");

                return blockTable[blockName];
            }

            // The side database is built without a default drawing and without a document, and is
            // disposed at the end of this block. It must stay open until the point cloud step
            // below, which reads its Filename.
            using (Database tmpDatabase = new Database(false, true))
            {
                tmpDatabase.ReadDwgFile(fileName, System.IO.FileShare.Read, /*allow noargas*/true, null);

                // The file name without its last extension is the stem that ValidateAssetBlockName
                // tests block names against; for example, Pump.v2.dwg gives Pump.v2.
                string shortFileName = new System.IO.FileInfo(fileName).Name;
                if (shortFileName.Contains("."))
                    shortFileName = shortFileName.Substring(0, shortFileName.LastIndexOf('.'));

                string actualBlockName = null;
                ObjectIdCollection cloneObjs = new ObjectIdCollection();
                ObjectIdCollection cloneObjsDrawOrders = new ObjectIdCollection();

                using (Transaction tmpTransaction = tmpDatabase.TransactionManager.StartTransaction())
                {
                    BlockTableRecord validationBlock = null;
                    // Only non-anonymous, non-layout blocks are considered. A block whose name
                    // equals the context's active variant block name is taken at once if its id is
                    // usable. Otherwise the first block that passes ValidateAssetBlockName is kept
                    // as a fallback. actualBlockName is overwritten with each name seen.
                    foreach (AutoCad.DatabaseServices.BlockTableRecord btr in (tmpTransaction.GetObject(tmpDatabase.BlockTableId, OpenMode.ForRead) as BlockTable).AsEnumerable().Cast<BlockTableRecord>(OpenMode.ForRead))
                    {
                        if (btr.IsAnonymous || btr.IsLayout)
                            continue;

                        actualBlockName = btr.Name;

                        if (actualBlockName == context.ActiveAssetVariantBlockName)
                        {
                            // A variant match whose id is null, erased or invalid is not taken.
                            // The loop goes on, and that block can still become the fallback
                            // below.
                            if (!btr.ObjectId.IsNull && !btr.ObjectId.IsErased && btr.ObjectId.IsValid)
                            {
                                cloneObjs.Add(btr.ObjectId);
                                break;
                            }
                        }

                        // Only the first block that passes validation is remembered; later blocks
                        // that also pass are ignored.
                        if (validationBlock == null && ValidateAssetBlockName(shortFileName, actualBlockName, context.AssetFamily.Id))
                            validationBlock = btr;
                    }

                    // In the case of the valitaion is true, use it
                    if (cloneObjs.Count == 0)
                    {
                        // The fallback applies only when no variant block was taken. Its name
                        // replaces actualBlockName so that the cloned record can be found under
                        // that name after the clone.
                        if (validationBlock != null && !validationBlock.ObjectId.IsNull && !validationBlock.ObjectId.IsErased && validationBlock.ObjectId.IsValid)
                        {
                            cloneObjs.Add(validationBlock.ObjectId);
                            actualBlockName = validationBlock.Name;
                        }
                    }

                    // When the asset definition doesn't contain any geometry, just insert the block reference.
                    if (cloneObjs.Count == 0)
                    {
                        // Database.Insert copies the side database's model space into a new block
                        // definition named blockName and returns that definition's id. This path
                        // returns before the annotation text style and layers are prepared, so
                        // none of the later draw order, layer or point cloud processing runs on
                        // it.
                        ObjectId tmpBlkRefId = currentDatabase.Insert(BlockTableRecord.ModelSpace, blockName, tmpDatabase, false);
                        if (tmpBlkRefId.IsNull || !tmpBlkRefId.IsValid)
                        {
                            return ObjectId.Null;
                        }

                        BlockTableRecord tmpBlk = transaction.GetObject(tmpBlkRefId, OpenMode.ForWrite) as BlockTableRecord;

                        // Blocks inserted into the current database take over its units.
                        tmpBlk.Units = currentDatabase.Insunits;

                        // Setting Explodable to false, here and on the cloned path below, stops
                        // users from exploding references to this definition in the editor.
                        tmpBlk.Explodable = false;

                        // The family info written here marks the definition as an asset of the
                        // context's family. The cloned path writes the same info as its last step.
                        DwgAssetIdentifier.SetAssetFamilyInfo(tmpBlkRefId, transaction, context);

                        return tmpBlkRefId;
                    }

                    // The chosen block's full draw order is read as source ids while the side
                    // transaction is still open. After cloning, SetBlockDrawOrder maps these ids
                    // to the cloned ids.
                    ObjectId objId = cloneObjs[0];
                    objId = ((BlockTableRecord)objId.GetObject(OpenMode.ForRead)).DrawOrderTableId;
                    cloneObjsDrawOrders = ((DrawOrderTable)objId.GetObject(OpenMode.ForRead)).GetFullDrawOrder(0);
                }

                // The annotation text style and the five annotation layers are looked up, or
                // created, in the current database before cloning, so that the clean-up step can
                // move cloned entities onto them. The isReadOnly result of the text style call is
                // passed negated to every layer call.
                bool isReadOnly = false;
                ObjectId assetTxtStyleId = AnnotationUtils.GetOrCreateAnnotationTextStyle(currentDatabase, transaction, AnnotationSettings.CurrentSettings.AnnotationFontName, false, out isReadOnly);

                ObjectId descriptorLayerId = AnnotationUtils.GetOrCreateAnnotationLayer(currentDatabase, transaction, Core.Properties.Resource.Annotation_Descriptor_Layer, "Descriptor", !isReadOnly);
                ObjectId assetTagLayerId = AnnotationUtils.GetOrCreateAnnotationLayer(currentDatabase, transaction, Core.Properties.Resource.Annotation_AssetTag_Layer, "AssetTag", !isReadOnly);
                ObjectId bimConnectorLayerId = AnnotationUtils.GetOrCreateAnnotationLayer(currentDatabase, transaction, Core.Properties.Resource.Annotation_BIMConnector_Layer, "BIMConnector", !isReadOnly);
                ObjectId autocadAnnotationLayerId = AnnotationUtils.GetOrCreateAnnotationLayer(currentDatabase, transaction, Core.Properties.Resource.Annotation_Properties_Layer, "Properties", !isReadOnly);
                ObjectId pointCloudLayerId = AnnotationUtils.GetOrCreateAnnotationLayer(currentDatabase, transaction, Core.Properties.Resource.PointCloud_Layer, "PointCloud", !isReadOnly);

                //copy block from the external file into the current database
                //because of the restriction of only one single transaction allowed for the current database, 
                //we need to set a new database's working database to simulate a different database's envrionment.
                IdMapping mapping = new IdMapping();
                // The mapping's destination must be the current database. After the clone it holds
                // the source-to-clone id pairs that SetBlockDrawOrder needs.
                mapping.DestinationDatabase = currentDatabase;
                using (ResetWorkingDatabaseHelper resetWorkingDBHelper = new ResetWorkingDatabaseHelper(tmpDatabase))
                {
                    ArxUtils.WblockCloneObjects(tmpDatabase, cloneObjs, currentDatabase.BlockTableId, mapping);
                }

                // The clone keeps its source name, so it is found under actualBlockName and then
                // renamed to blockName. The definition stays open for write for the steps that
                // follow.
                ObjectId clonedBlockRecordId = blockTable[actualBlockName];
                BlockTableRecord blockDefinition = (BlockTableRecord)transaction.GetObject(clonedBlockRecordId, OpenMode.ForWrite);
                blockDefinition.Name = blockName;

                blockDefinition.Explodable = false;

                SetBlockDrawOrder(blockDefinition, cloneObjsDrawOrders, mapping, transaction);

                ProcessAnnotationLayerInClonedBlockDefinition(currentDatabase, transaction, blockDefinition, descriptorLayerId, assetTagLayerId, bimConnectorLayerId,
                    assetTxtStyleId, pointCloudLayerId);

                // The side database is still open at this point, so its Filename gives the folder
                // in which unresolved point cloud files are looked for.
                ProcessPointCloudEntity(currentDatabase, transaction, blockDefinition, tmpDatabase);

                DwgAssetIdentifier.SetAssetFamilyInfo(clonedBlockRecordId, transaction, context);

                System.Diagnostics.Trace.WriteLine("Leave AssetUtils::GetBlockDefFromFile(): the blockTable doesn't have a block with the same name.");

                return clonedBlockRecordId;
            }
        }

        /// <summary> 
        /// Sets the draw order for a block
        /// </summary>
        /// <param name="blockTableRecord">block definition . Assume the BlockTableRecord is open for write </param>
        /// <param name="sourceDotIds">The original asset definition 's Drawing ordering</param>
        /// <param name="mapping">id mapping from source to clone defintion objects</param>
        /// <param name="transaction">transaction in currnet database</param>
        private static void SetBlockDrawOrder(BlockTableRecord blockTableRecord, ObjectIdCollection sourceDotIds, IdMapping mapping, Transaction transaction)
        {
            // Each source id is looked up in mapping and its clone id kept, in the same order; ids
            // that were not cloned are skipped. SetRelativeDrawOrder then applies that sequence to
            // the clone's draw order table. Example: source order A, B, C with B missing from the
            // mapping gives clone order A', C'.
            DrawOrderTable cloneTable = (DrawOrderTable)transaction.GetObject(blockTableRecord.DrawOrderTableId, OpenMode.ForWrite);
            ObjectIdCollection clonedDotIds = new ObjectIdCollection();
            foreach (ObjectId sourceDotId in sourceDotIds)
            {
                if (mapping.Contains(sourceDotId))
                {
                    IdPair idPair = mapping.Lookup(sourceDotId);
                    clonedDotIds.Add(idPair.Value);
                }
            }
            cloneTable.SetRelativeDrawOrder(clonedDotIds);
        }


        /// <summary>
        /// Modify the file path for the point cloud in block definition
        /// </summary>
        /// <param name="currentDatabase"></param>
        /// <param name="transaction"></param>
        /// <param name="blockDefinition"></param>
        /// <param name="originalDatabase"></param>
        private static void ProcessPointCloudEntity(Database currentDatabase, Transaction transaction, BlockTableRecord blockDefinition, Database originalDatabase)
        {
            // Resolves point cloud file references inside a freshly cloned block definition. For
            // each point cloud block reference, its own nested definition is opened for write.
            // Each PointCloudEx in that definition has its definition checked: when ActiveFileName
            // is empty, SourceFileName is rebuilt relative to the folder of originalDatabase and
            // the definition is reloaded.
            if (null == currentDatabase)
                throw new ArgumentNullException("currentDatabase");

            if (null == transaction)
                throw new ArgumentNullException("transaction");

            if (null == blockDefinition)
                throw new ArgumentNullException("blockDefinition");

            if (null == originalDatabase)
                throw new ArgumentNullException("originalDatabase");

            foreach (var entityId in blockDefinition)
            {
                // Comparing ObjectClass first means only block references are opened; other
                // entities are passed over without opening them.
                if (entityId.ObjectClass == AutoCad.Runtime.RXObject.GetClass(typeof(AutoCad.DatabaseServices.BlockReference)))
                {
                    BlockReference currentBlockRef = transaction.GetObject(entityId, OpenMode.ForRead) as BlockReference;
                    if (null == currentBlockRef)
                        continue;

                    if (AnnotationUtils.IsPointCloud(currentBlockRef) == false)
                        continue;

                    // originalDatabase.Filename is the DWG path the side database was read from,
                    // so a relative SourceFileName is resolved against the asset file's folder.
                    string tempArchivePath = originalDatabase.Filename;

                    // Update the physical point cloud file name of every point cloud entity in the nested block.
                    foreach (ObjectId id in transaction.GetObject(currentBlockRef.BlockTableRecord, OpenMode.ForWrite) as BlockTableRecord)
                    {
                        PointCloudEx currentPointCloud = transaction.GetObject(id, OpenMode.ForWrite) as PointCloudEx;
                        if (null == currentPointCloud)
                            continue;

                        PointCloudDefEx currentPointCloudDef = transaction.GetObject(currentPointCloud.PointCloudDefExId, OpenMode.ForWrite) as PointCloudDefEx;
                        if (null == currentPointCloudDef)
                            continue;

                        try
                        {
                            string assumedFilePathName, oldActiveFilePathName, newActiveFilePathName;

                            oldActiveFilePathName = currentPointCloudDef.ActiveFileName;

                            if (String.IsNullOrEmpty(oldActiveFilePathName))
                            {
                                // Example: with the asset DWG in folder F and a SourceFileName of
                                // scans\room.rcp, the assumed path is F\scans\room.rcp. An
                                // absolute SourceFileName comes back unchanged from Path.Combine.
                                // Passing through Uri.LocalPath and Path.GetFullPath gives an
                                // absolute, normalised path. Calling unload and then load makes
                                // the definition pick up the new name.
                                assumedFilePathName = Path.Combine((Directory.GetParent(tempArchivePath)).FullName, currentPointCloudDef.SourceFileName);
                                newActiveFilePathName = Path.GetFullPath(new Uri(assumedFilePathName).LocalPath);

                                currentPointCloudDef.SourceFileName = newActiveFilePathName;
                                currentPointCloudDef.unload();
                                currentPointCloudDef.load();
                            }
                        }
                        catch (Exception ex)
                        {
                            // An exception while rebuilding or reloading one point cloud skips
                            // only that point cloud; the others in the definition are still
                            // processed.
                            continue;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// When we import an external database into the current database in the function of GetBlockDefFromAssetFile,
        /// we need to process the annotation relevant entities, such as the attribute definition ans BIM connector.
        /// The first impact is the text style. In AutoCAD, the attribute definition text style is weither stored in itself 
        /// or its attached text style. However, each database acts an isolated one currently, so we need to make the block 
        /// cloned from the external block refer to annotation text style in the current database rather than in the external
        /// database.
        /// The second impact is the layer. If AutoCAD can find an exising layer with the same name, it will refer to this 
        /// current layer rather it will import it from the external database. But in the context of Factory, even the layer 
        /// has the same name, we still want it be placed on the layers we defined before. So after the import, we need to process
        /// the layers for the entities we want.
        /// </summary>
        /// <param name="currentDatabase">The current database</param>
        /// <param name="transaction">The open transaction in the current database</param>
        /// <param name="blockDefinition">The block definition imported from the external database</param>
        /// <param name="existingDescriptorLayerId">The existing asset descriptor layer</param>
        /// <param name="existingAssetTagLayerId">The existing asset tag layer</param>
        /// <param name="existingBIMConnectorLayerId">The existing BIM Connector layer</param>
        /// <param name="existingAnnotationTextStyleId">The existing annotation text style</param>
        /// <param name="existingPointCloudLayerId">The existing point cloud layer</param>
        public static void ProcessAnnotationLayerInClonedBlockDefinition(Database currentDatabase, Transaction transaction, BlockTableRecord blockDefinition, ObjectId existingDescriptorLayerId, ObjectId existingAssetTagLayerId, ObjectId existingBIMConnectorLayerId, ObjectId existingAnnotationTextStyleId, ObjectId existingPointCloudLayerId)
        {
            // Adjusts annotation content in a block cloned from another database. Attribute
            // definitions whose annotation type is not eNone are erased from the clone;
            // AddAttributeReference adds asset tag definitions back when a definition lacks them.
            // BIM connector and point cloud references are moved onto the current database's
            // layers, and the layer each one came with is erased. The caller's transaction is used
            // and not committed.
            if (null == currentDatabase)
                throw new ArgumentNullException("currentDatabase");
            if (null == transaction)
                throw new ArgumentNullException("transaction");
            if (null == blockDefinition)
                throw new ArgumentNullException("blockDefinition");

            // Each entity is classified by ObjectClass, so only attribute definitions and block
            // references are opened; all other entities stay untouched.
            foreach (ObjectId entityId in blockDefinition)
            {
                if (entityId.ObjectClass == AutoCad.Runtime.RXObject.GetClass(typeof(AutoCad.DatabaseServices.AttributeDefinition)))
                {
                    AttributeDefinition attributeDefinition = transaction.GetObject(entityId, OpenMode.ForRead) as AttributeDefinition;
                    if (null == attributeDefinition)
                        continue;

                    if (AnnotationUtils.GetAnnotationAttributeType(attributeDefinition) == EAnnotationType.eNone)
                        continue;

                    // The definition was opened for read, so it is upgraded before Erase.
                    // Attribute definitions of type eNone stay in the block.
                    attributeDefinition.UpgradeOpen();
                    attributeDefinition.Erase();
                }
                else if (entityId.ObjectClass == AutoCad.Runtime.RXObject.GetClass(typeof(AutoCad.DatabaseServices.BlockReference)))
                {
                    BlockReference blkRef = transaction.GetObject(entityId, OpenMode.ForRead) as BlockReference;
                    if (null == blkRef)
                        continue;

                    // The BIM connector check comes first, so a reference that counts as both a
                    // BIM connector and a point cloud gets only the BIM connector handling.
                    if (AnnotationUtils.IsBIMConnector(blkRef))
                    {
                        ObjectId layerIdToSet = existingBIMConnectorLayerId;
                        ObjectId currentLayerId = blkRef.LayerId;
                        // When the reference is already on the target layer nothing changes, and
                        // that layer is not erased.
                        if (currentLayerId != layerIdToSet)
                        {
                            blkRef.UpgradeOpen();
                            blkRef.LayerId = layerIdToSet;

                            // The layer that came in with the clone is erased once the reference
                            // has left it. An id that does not open as a LayerTableRecord is
                            // skipped.
                            LayerTableRecord currentLayerRecord = transaction.GetObject(currentLayerId, OpenMode.ForWrite) as LayerTableRecord;
                            if (null != currentLayerRecord)
                                currentLayerRecord.Erase();
                        }
                    }
                    else if (AnnotationUtils.IsPointCloud(blkRef))
                    {
                        ObjectId layerIdToSet = existingPointCloudLayerId;
                        ObjectId currentLayerId = blkRef.LayerId;
                        bool bNeedUpgradeOpen = true;

                        if (currentLayerId != layerIdToSet)
                        {
                            blkRef.UpgradeOpen();
                            bNeedUpgradeOpen = false;
                            blkRef.LayerId = layerIdToSet;

                            LayerTableRecord currentLayerRecord = transaction.GetObject(currentLayerId, OpenMode.ForWrite) as LayerTableRecord;
                            if (null != currentLayerRecord)
                                currentLayerRecord.Erase();
                        }

                        // Attribute definitions in the point cloud's nested definition are pointed
                        // at the current annotation text style, but only when that style id is
                        // non-null and differs from theirs. Any exception in this pass is caught,
                        // and the outer loop goes on with the next entity.
                        try
                        {
                            BlockTableRecord btr = (BlockTableRecord)transaction.GetObject(blkRef.BlockTableRecord, OpenMode.ForRead, false);
                            foreach (var id in btr)
                            {
                                var AttrDef = transaction.GetObject(id, OpenMode.ForRead) as AttributeDefinition;
                                if (AttrDef == null)
                                    continue;

                                var currentTextStyleId = AttrDef.TextStyleId;
                                if (!existingAnnotationTextStyleId.IsNull && currentTextStyleId != existingAnnotationTextStyleId)
                                {
                                    AttrDef.UpgradeOpen();
                                    AttrDef.TextStyleId = existingAnnotationTextStyleId;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Download the file from the web
        /// </summary>
        /// <param name="fileUrl">The file url</param>
        /// <param name="fileName">The file name</param>
        /// <param name="targetDirectory">The target directory</param>
        public static void DownloadFile(string fileUrl, string fileName, string targetDirectory)
        {
            // Creates the target folder when needed and downloads synchronously with WebClient to
            // targetDirectory\fileName. If no file exists there afterwards,
            // InvalidOperationException is thrown. Errors from the download itself surface as
            // WebClient's own exceptions.
            if (!Directory.Exists(targetDirectory))
                Directory.CreateDirectory(targetDirectory);


            using (System.Net.WebClient client = new System.Net.WebClient())
            {
                client.DownloadFile(fileUrl, Path.Combine(targetDirectory, fileName));
            }

            if (!File.Exists(Path.Combine(targetDirectory, fileName)))
            {
                throw new InvalidOperationException("No file is downloaded to the temporary folder!");
            }
        }

        /// <summary>
        /// Validate the asset block name.
        /// </summary>
        /// <param name="fileName">file name</param>
        /// <param name="assetBlockName">asset block name</param>
        /// <param name="familyId">The id of the family of the asset block.</param>
        /// <returns>true if validated.</returns>
        private static bool ValidateAssetBlockName(string fileName, string assetBlockName, Guid familyId)
        {
            // Decides whether a block found in an asset file counts as the asset's geometry. Empty
            // file or block names fail. Otherwise a block passes when its name contains the family
            // Guid in its default hyphenated form, or starts with the file stem plus an underscore
            // (both ignoring case), or contains both SHEET and VIEW in any case. Examples for stem
            // Pump: pump_Top passes, Pump-Top fails, Top_Sheet_View passes.
            if (string.IsNullOrEmpty(fileName))
                return false;

            if (string.IsNullOrEmpty(assetBlockName))
                return false;

            if (assetBlockName.IndexOf(familyId.ToString(), StringComparison.OrdinalIgnoreCase) >= 0)
                return true;

            if (assetBlockName.StartsWith(fileName + "_", StringComparison.OrdinalIgnoreCase))
                return true;

            //2D-Sheet-Views
            string blockName = assetBlockName.ToUpperInvariant();
            return blockName.Contains("SHEET") && blockName.Contains("VIEW");
        }

        /// <summary>
        /// Retrieve the <see cref="double"/> value of font height/TextScale in AP by converting the value from cm to DatabaseSettings from the Core database. 
        /// </summary>
        /// <param name="database">target database</param>
        /// <param name="textHeight">given textheight, best taken from AnnotationSettings.CurrentSettings</param>
        /// <returns>Calculated real text height/scale</returns>
        public static double GetTextHeightInDatabaseInsunits(this Database database, double textHeight)
        {
            // Multiplies a height in centimetres by the database's centimetre-to-INSUNITS factor
            // from DatabaseUtilities; with a factor of 10, a height of 0.25 becomes 2.5. As an
            // extension method it can be called as database.GetTextHeightInDatabaseInsunits(h).
            return textHeight * DatabaseUtilities.GetCMToInsunitsConversionFactor(database);
        }

        /// <summary>
        /// Retrieve the <see cref="double"/> value of font height/textscale in cm by converting the value from DatabaseSettings to cm of the Core database. 
        /// </summary>
        /// <param name="database">target database</param>
        /// <param name="textHeight">given textheight, maybe taken previously from UI AnnotationSettings.CurrentSettings</param>
        /// <returns>Calculated real text height/scale</returns>
        public static double GetTextHeightInCM(Database database, double textHeight)
        {
            // Does the reverse conversion: with a factor of 10, a height of 2.5 becomes 0.25. A
            // height of zero is returned as it is, without looking up the factor.
            if (textHeight != 0)
                return textHeight / DatabaseUtilities.GetCMToInsunitsConversionFactor(database);
            else
                return textHeight;
        }

        /// <summary>
        /// Retrieve the <see cref="double"/> value of font height/textscale in AP by converting the value DatabaseSettings of AnnotationSettings.CurrentSettings to cm of the Core database. 
        /// </summary>
        /// <param name="database">target database to retriieve assinged annotation settings of the asset annotations</param>
        /// <returns>textHeight converted to database unit system</returns>
        public static double GetAnnotationTextHeightInDatabaseInsunits(Database database)
        {
            // Takes the annotation font height from the current AnnotationSettings and converts it
            // from centimetres into database units. The result therefore changes with those
            // settings and with the database's INSUNITS.
            double textHeight = AnnotationSettings.CurrentSettings.AnnotationFontHeightValue;

            return GetTextHeightInDatabaseInsunits(database, textHeight);
        }


        /// <summary>
        /// Update attribute reference text's asset tag
        /// </summary>
        /// <param name="database">The database</param>
        /// <param name="blockRefId">The asset block reference Id</param>
        /// <param name="tagText">the asset tag text</param>
        /// <param name="tagExtText">extended asset tag text</param>
        public static void UpdateAssetTagAttributeReference(Database database, ObjectId blockRefId, string tagText, string tagExtText)
        {
            // Writes new asset tag and extended tag texts into a placed asset's attribute
            // references, in its own committed transaction. Both texts are escaped for MText
            // first, so a null text throws there. A reference is only touched when its current
            // text differs. When its current text is empty, the attribute is treated as freshly
            // added, so its height and position are set as well.
            if (null == database)
                throw new ArgumentNullException("database");

            if (ObjectId.Null == blockRefId)
                throw new ArgumentNullException("blockRefId");

            tagText = PrepareStringForMText(tagText);
            tagExtText = PrepareStringForMText(tagExtText);

            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
                // The reference is opened through the transaction just started.
                // GetAnnotationAttributes hands back the four annotation attribute references
                // opened for write, and the code treats a null result as a missing attribute.
                BlockReference blkRef = (BlockReference)blockRefId.GetObject(OpenMode.ForRead);
                AttributeReference assetTagAttrRef = null;
                AttributeReference assetTagExtAttrRef = null;
                AttributeReference descriptorAttrRef = null;
                AttributeReference descriptorExtAttrRef = null;

                AnnotationUtils.GetAnnotationAttributes(transaction, blkRef, OpenMode.ForWrite,
                    out assetTagAttrRef, out assetTagExtAttrRef, out descriptorAttrRef, out descriptorExtAttrRef);

                if (null!= assetTagAttrRef)
                {
                    // Multi-line attributes are compared by their MText contents and others by
                    // TextString, so an unchanged tag causes no write.
                    var text = assetTagAttrRef.IsMTextAttribute ? assetTagAttrRef.MTextAttribute.Contents : assetTagAttrRef.TextString;
                    if (text != tagText)
                    {
                        if (string.IsNullOrEmpty(text))
                        {
                            //text height
                            double textHeight;
                            textHeight = GetAnnotationTextHeightInDatabaseInsunits(database);
                            // A converted height that is not positive leaves the attribute's own
                            // height. A non-annotative attribute's height is then divided by the
                            // current annotation scale; with a scale value of 0.5, a height of 2
                            // becomes 4.
                            if (0 < textHeight)
                            {
                                assetTagAttrRef.Height = textHeight;
                            }

                            if (assetTagAttrRef.Annotative == AnnotativeStates.False && assetTagAttrRef.Height > 0)
                            {
                                assetTagAttrRef.Height = assetTagAttrRef.Height / DatabaseUtilities.GetCurrentAnnotationScale(blkRef.Database);
                            }

                            bool bAssetTagInvisible;
                            bool bDescriptorInvisible;
                            // The tag and descriptor are hidden while GeometricExtents is read, so
                            // the box is measured with them hidden. Their saved visibility is put
                            // back after the tag has been placed.
                            SetAnnotationAttributeReferenceToInvisible(assetTagAttrRef, descriptorAttrRef, out bAssetTagInvisible, out bDescriptorInvisible);

                            double xmin = blkRef.GeometricExtents.MinPoint.X;
                            double ymin = blkRef.GeometricExtents.MinPoint.Y;
                            double xmax = blkRef.GeometricExtents.MaxPoint.X;
                            double ymax = blkRef.GeometricExtents.MaxPoint.Y;

                            // With Top alignment the tag is centred one text height below the
                            // bottom of the extents: extents x 0..10, y 0..4 and a height of 0.5
                            // give (5, -0.5). With any other alignment it sits 0.75 heights above
                            // the vertical middle, giving (5, 2.375) for the same numbers. Z is
                            // taken from the attribute's own position.
                            if (AnnotationSettings.CurrentSettings.VerticalAlignment == AnnotationVerticalAlignment.Top)
                            {// the annotation is under the asset
                                assetTagAttrRef.AlignmentPoint = new Point3d((xmin + xmax) / 2, ymin - assetTagAttrRef.Height, assetTagAttrRef.Position.Z);
                            }
                            else
                            {
                                assetTagAttrRef.AlignmentPoint = AnnotationSettings.CurrentSettings.VerticalAlignment == AnnotationVerticalAlignment.Top
                                        ? new Point3d((xmin + xmax) / 2, (ymin + ymax) / 2, assetTagAttrRef.Position.Z)
                                        : new Point3d((xmin + xmax) / 2, (ymin + ymax) / 2 + assetTagAttrRef.Height * 0.75, assetTagAttrRef.Position.Z);
                            }

                            assetTagAttrRef.Invisible = bAssetTagInvisible;
                            if (null != descriptorAttrRef)
                            {
                                descriptorAttrRef.Invisible = bDescriptorInvisible;
                            }
                        }

                        assetTagAttrRef.TextString = tagText;

                        if (assetTagAttrRef.IsMTextAttribute)
                        {
                            assetTagAttrRef.UpdateMTextAttribute();
                        }
                    }
                }

                if (null != assetTagExtAttrRef)
                {
                    // The extended tag follows the same text and height rules. When it is freshly
                    // filled it copies the asset tag's alignment point, which is why it is handled
                    // after the asset tag. Its visibility is not changed here.
                    var text = assetTagExtAttrRef.IsMTextAttribute ? assetTagExtAttrRef.MTextAttribute.Contents : assetTagExtAttrRef.TextString;
                    if (text != tagExtText)
                    {
                        if (string.IsNullOrEmpty(text))
                        {
                            //text height
                            double textHeight;
                            textHeight = GetAnnotationTextHeightInDatabaseInsunits(database);
                            if (0 < textHeight)
                            {
                                assetTagExtAttrRef.Height = textHeight;
                            }

                            if (assetTagExtAttrRef.Annotative == AnnotativeStates.False && assetTagExtAttrRef.Height > 0)
                            {
                                assetTagExtAttrRef.Height = assetTagExtAttrRef.Height / DatabaseUtilities.GetCurrentAnnotationScale(blkRef.Database);
                            }

                            if (null != assetTagAttrRef)
                            {
                                assetTagExtAttrRef.AlignmentPoint = assetTagAttrRef.AlignmentPoint;
                            }
                        }

                        assetTagExtAttrRef.TextString = tagExtText;

                        if (assetTagExtAttrRef.IsMTextAttribute)
                        {
                            assetTagExtAttrRef.UpdateMTextAttribute();
                        }
                    }
                }

                // If an exception escapes before this point, the transaction is disposed without a
                // commit and none of the attribute changes are kept.
                transaction.Commit();
            }
        }

        /// <summary>
        /// Add the block reference to database
        /// </summary>
        /// <param name="database">The database</param>
        /// <param name="addedReference">The block reference to be added</param>
        /// <param name="transaction">the transaction</param>
        /// <returns>return the object id of the block reference added into the model space</returns>
        public static ObjectId AddBlockReference(Database database, BlockReference addedReference, Transaction transaction)
        {
            // Appends the reference to the model space of the given database; the overload below
            // checks the arguments and registers the new object.
            ObjectId modelSpaceId = SymbolUtilityServices.GetBlockModelSpaceId(database);

            return AddBlockReference(database, addedReference, modelSpaceId, transaction);
        }

        /// <summary>
        /// Creates an attribute reference on a newly added asset reference for every attribute
        /// definition of its block. If the block lacks either asset tag definition, the tag
        /// definitions are added first. addedReference must already be in the database, because its
        /// GeometricExtents and UnitFactor are read. Annotation attributes get the converted
        /// annotation height. Other attributes get their definition height times UnitFactor, unless
        /// bPlace2dinAutoCAD is set. The caller's transaction is used and not committed.
        /// </summary>
        public static void AddAttributeReference(Database database, Transaction transaction, BlockReference addedReference,
                                        BlockTableRecord assetBlockTableRecord, bool bPlace2dinAutoCAD)
        {
            double textHeight = GetAnnotationTextHeightInDatabaseInsunits(database);

            //Add asset tag attribute reference
            //AutoCAD use the first attribute reference as the default asset tag attribute reference
            //so the first thing here is add asset tag attribute reference
            bool hasAttTagDef = false;
            bool hasAttTagExtDef = false;

            AnnotationUtils.HasAssetTagAttributeDefinition(transaction, assetBlockTableRecord.Id, out hasAttTagDef, out hasAttTagExtDef);

            if (false == hasAttTagDef || false == hasAttTagExtDef)
            {
                // textScale converts the annotation height into block units by dividing by
                // UnitFactor: a height of 2.5 with a UnitFactor of 10 gives 0.25. With Top
                // alignment the tag sits 1.5 textScale below the bottom of the extents, so a
                // bottom at y 0 gives -0.375. Otherwise it sits 0.5 textScale below the vertical
                // middle. The last argument tells AddAssetTagAttributeDefinition whether the main
                // tag definition already exists.
                double textScale = (textHeight / addedReference.UnitFactor);
                Point3d assetTagPosition = AnnotationSettings.CurrentSettings.VerticalAlignment == AnnotationVerticalAlignment.Top
                        ? new Point3d((addedReference.GeometricExtents.MinPoint.X + addedReference.GeometricExtents.MaxPoint.X) / 2,
                                                        addedReference.GeometricExtents.MinPoint.Y - 1.5 * textScale, 0)
                        : new Point3d((addedReference.GeometricExtents.MinPoint.X + addedReference.GeometricExtents.MaxPoint.X) / 2,
                                                        (addedReference.GeometricExtents.MinPoint.Y + addedReference.GeometricExtents.MaxPoint.Y) / 2 - 0.5 * textScale, 0);
                AnnotationUtils.AddAssetTagAttributeDefinition(database, transaction, assetBlockTableRecord.Id, textScale, assetTagPosition,
                        hasAttTagDef);
            }

            // The loop runs over the definition after any tag definitions were added above, so
            // those get references too, in the block's entity order.
            foreach (ObjectId id in assetBlockTableRecord)
            {
                AttributeDefinition attrDef = transaction.GetObject(id, OpenMode.ForRead) as AttributeDefinition;
                if (null != attrDef)
                {
                    EAnnotationType annotationType = AnnotationUtils.GetAnnotationAttributeType(attrDef);
                    // A positive annotation height overrides whatever height AddAttributeReference
                    // set. For a non-annotation attribute the definition height is multiplied by
                    // UnitFactor, so 0.2 times 10 gives 2; zero heights are kept.
                    // UpdateMTextAttribute is then called on every reference.
                    var attr = AnnotationUtils.AddAttributeReference(transaction, addedReference, attrDef, annotationType, textHeight);

                    if (annotationType != EAnnotationType.eNone)
                    {
                        if (textHeight > 0)
                        {
                            attr.Height = textHeight;
                        }
                    }
                    else if (!bPlace2dinAutoCAD)
                    {
                        if (attrDef.Height > 0)
                        {
                            attr.Height = attrDef.Height * addedReference.UnitFactor;
                        }
                    }

                    attr.UpdateMTextAttribute();
                }
            }
        }

        /// <summary>
        /// Add the block reference to target block definition in database
        /// </summary>
        /// <param name="database">The database</param>
        /// <param name="addedReference">The block reference to be added</param>
        /// <param name="parentBlockTableRecordId">the target block definition</param>
        /// <param name="transaction">the transaction</param>
        /// <returns></returns>
        public static ObjectId AddBlockReference(Database database, BlockReference addedReference, ObjectId parentBlockTableRecordId, Transaction transaction)
        {
            // Appends a new reference, not yet in the database, to the given owner block record,
            // which is opened for write, and registers it with the transaction. A null reference,
            // owner id or transaction throws ArgumentNullException. The id returned is the one
            // from AppendEntity.
            if (null == addedReference)
                throw new ArgumentNullException("addedReference");

            if (ObjectId.Null == parentBlockTableRecordId)
                throw new ArgumentNullException("parentBlockTableRecordId");

            if (null == transaction)
                throw new ArgumentNullException("transaction");

            //Add the block to model space
            var parentObj = transaction.GetObject(parentBlockTableRecordId, OpenMode.ForWrite, false) as BlockTableRecord;
            ObjectId addedRefId = parentObj.AppendEntity(addedReference);

            transaction.AddNewlyCreatedDBObject(addedReference, true);

            return addedRefId;
        }

        /// <summary>
        /// Place 2d asset.
        /// </summary>
        /// <param name="currentDatabase">The database</param>
        /// <param name="assetFileName">The asset file name</param>
        /// <param name="blockName">The block name</param>
        /// <param name="context">The asset context</param>
        /// <param name="position">The position int model space</param>
        /// <returns>Return the id of the block referene.</returns>
        public static ObjectId Place2DAsset(Database currentDatabase, string assetFileName, string blockName, AssetInstanceContext context, Point3d position)
        {
            // Places one asset at position in model space, in its own committed transaction. The
            // definition comes from GetBlockDefFromFile and a reference to it is appended. Its
            // layer is found by the context's layer handle first, then by the context's layer name
            // (created when missing); if neither gives a layer, it is left unchanged. Scale and
            // attributes are not set here.
            using (Transaction transaction = currentDatabase.TransactionManager.StartTransaction())
            {
                ObjectId blockRecordId = GetBlockDefFromFile(currentDatabase, assetFileName, blockName, context, transaction);

                // Add this block as reference
                BlockReference blkRef = new BlockReference(position, blockRecordId);
                AddBlockReference(currentDatabase, blkRef, transaction);

                ObjectId assetLayerId = ObjectId.Null;
                if (!string.IsNullOrEmpty(context.AssetLayerHandle))
                {
                    assetLayerId = LayerUtilities.GetLayerByHandle(currentDatabase, context.AssetLayerHandle);
                }

                if (assetLayerId.IsNull && !string.IsNullOrEmpty(context.AssetLayerName))
                {
                    // No asset layer handle or cannot find the layer in the model, just use this layer name.
                    assetLayerId = LayerUtilities.GetOrCreateLayerByName(currentDatabase, context.AssetLayerName);
                }

                if (!assetLayerId.IsNull)
                {
                    blkRef.LayerId = assetLayerId;
                }

                transaction.Commit();
                return blkRef.ObjectId;
            }
        }

        /// <summary>
        /// Escape the backslashes of a text, since a "\" in MText is regarded as an escape character.
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static string PrepareStringForMText(string text)
        {
            // Doubles every backslash so that MText does not read it as the start of a format
            // code: a\b becomes a\\b. A null text throws NullReferenceException.
            return text.Replace("\\", "\\\\");
        }

        /// <summary>
        /// Set the asset tag and extend asset tag for asset instance
        /// </summary>
        /// <param name="blockRefId">The block reference id</param>
        /// <param name="assetTagText">the asset tag text</param>
        /// <param name="assetTagExtText">extended asset tag text</param>
        public static void SetAnnotations(ObjectId blockRefId, string assetTagText, string assetTagExtText)
        {
            // Writes both tag texts and then re-places the asset tag, extended tag, descriptor and
            // extended descriptor against the reference's current extents, in its own committed
            // transaction. Unlike UpdateBlockAttribute, heights are not changed. Null texts throw
            // inside PrepareStringForMText.
            assetTagText = PrepareStringForMText(assetTagText);
            assetTagExtText = PrepareStringForMText(assetTagExtText);

            using (Transaction transaction = blockRefId.Database.TransactionManager.StartTransaction())
            {
                BlockReference blockReference = (BlockReference)blockRefId.GetObject(OpenMode.ForWrite);

                AttributeReference assetTagAttrRef = null;
                AttributeReference assetTagExtAttrRef = null;
                AttributeReference descriptorAttrRef = null;
                AttributeReference descriptorExtAttrRef = null;

                AnnotationUtils.GetAnnotationAttributes(transaction, blockReference, OpenMode.ForWrite,
                    out assetTagAttrRef, out assetTagExtAttrRef, out descriptorAttrRef, out descriptorExtAttrRef);

                // The saved visibilities start as false, so nothing is restored for a missing
                // attribute. The tag and descriptor are hidden before GetExtents3d measures the
                // reference, and their saved visibility is put back after placement.
                bool assetTagAttrRefInvisible = false;
                bool descriptorAttrRefInvisible = false;

                if (null != assetTagAttrRef)
                {
                    assetTagAttrRef.TextString = assetTagText;

                    assetTagAttrRefInvisible = assetTagAttrRef.Invisible;
                    assetTagAttrRef.Invisible = true;
                }

                if (null != assetTagExtAttrRef)
                {
                    assetTagExtAttrRef.TextString = assetTagExtText;
                }

                if (null != descriptorAttrRef)
                {
                    descriptorAttrRefInvisible = descriptorAttrRef.Invisible;
                    descriptorAttrRef.Invisible = true;
                }

                Extents3d extents = GeometryUtils.GetExtents3d(new List<ObjectId>() { blockRefId });

                double xmin = extents.MinPoint.X;
                double ymin = extents.MinPoint.Y;
                double xmax = extents.MaxPoint.X;
                double ymax = extents.MaxPoint.Y;

                // Both flags equal Top alignment. With Top, the tag goes one text height below the
                // bottom of the extents and the descriptor 2.5 of its own heights below it.
                // Otherwise the tag sits 0.75 heights above the vertical middle and the descriptor
                // 0.75 heights below it. Example with extents y 0..4 and heights of 0.5: Top gives
                // tag y -0.5 and descriptor y -1.25; otherwise the tag is at y 2.375 and the
                // descriptor at y 1.625. X is the centre of the extents in every case.
                AnnotationVerticalAlignment alignment = AnnotationSettings.CurrentSettings.VerticalAlignment;
                bool deviatePointPosition = (AnnotationVerticalAlignment.Top == alignment);
                bool needUpdatePointPosition = deviatePointPosition;

                if (null != assetTagAttrRef)
                {
                    if (true == needUpdatePointPosition)
                    {
                        // the annotation is under the asset
                        assetTagAttrRef.AlignmentPoint = new Point3d((xmin + xmax) / 2, ymin - assetTagAttrRef.Height, assetTagAttrRef.Position.Z);
                    }
                    else
                    {
                        assetTagAttrRef.AlignmentPoint = deviatePointPosition ?
                                        new Point3d((xmin + xmax) / 2, (ymin + ymax) / 2, assetTagAttrRef.Position.Z)
                                        : new Point3d((xmin + xmax) / 2, (ymin + ymax) / 2 + assetTagAttrRef.Height * 0.75, assetTagAttrRef.Position.Z);
                    }

                    assetTagAttrRef.Invisible = assetTagAttrRefInvisible;

                    if (assetTagAttrRef.IsMTextAttribute)
                    {
                        assetTagAttrRef.UpdateMTextAttribute();
                    }

                    // The extended tag and extended descriptor are only placed when their main
                    // attribute exists, and they then copy its alignment point exactly.
                    if (null != assetTagExtAttrRef)
                    {
                        assetTagExtAttrRef.AlignmentPoint = assetTagAttrRef.AlignmentPoint;

                        if (assetTagExtAttrRef.IsMTextAttribute)
                        {
                            assetTagExtAttrRef.UpdateMTextAttribute();
                        }
                    }
                }

                if (null != descriptorAttrRef)
                {
                    if (alignment == AnnotationVerticalAlignment.Top)
                    {
                        descriptorAttrRef.AlignmentPoint = needUpdatePointPosition ?
                                    new Point3d((xmin + xmax) / 2, ymin - descriptorAttrRef.Height * 2.5, descriptorAttrRef.Position.Z)
                                    : new Point3d((xmin + xmax) / 2, ymin - descriptorAttrRef.Height, descriptorAttrRef.Position.Z);
                    }
                    else
                    {
                        descriptorAttrRef.AlignmentPoint = needUpdatePointPosition
                                    ? new Point3d((xmin + xmax) / 2, (ymin + ymax) / 2, descriptorAttrRef.Position.Z)
                                    : new Point3d((xmin + xmax) / 2, (ymin + ymax) / 2 - descriptorAttrRef.Height * 0.75, descriptorAttrRef.Position.Z);
                    }

                    descriptorAttrRef.Invisible = descriptorAttrRefInvisible;

                    if (descriptorAttrRef.IsMTextAttribute)
                    {
                        descriptorAttrRef.UpdateMTextAttribute();
                    }

                    if (null != descriptorExtAttrRef)
                    {
                        descriptorExtAttrRef.AlignmentPoint = descriptorAttrRef.AlignmentPoint;

                        if (descriptorExtAttrRef.IsMTextAttribute)
                        {
                            descriptorExtAttrRef.UpdateMTextAttribute();
                        }
                    }
                }

                transaction.Commit();
            }
        }

        /// <summary>
        /// Set the transform for block reference 
        /// If the transform matrix is invalid, set the position and rotation instead 
        /// </summary>
        /// <param name="referenceId">The block reference object id</param>
        /// <param name="transform">the transform</param>
        public static void SetBlockTransform(ObjectId referenceId, Matrix3d transform)
        {
            // Applies transform on top of the reference's current transform, in its own committed
            // transaction; the reference is not reset first.
            using (Transaction transaction = referenceId.Database.TransactionManager.StartTransaction())
            {
                BlockReference blkRef = (BlockReference)referenceId.GetObject(OpenMode.ForWrite);

                try
                {
                    blkRef.TransformBy(transform);
                }
                catch (AutoCad.Runtime.Exception ex)
                {
                    if (ex.ErrorStatus == AutoCad.Runtime.ErrorStatus.InvalidMatrix)
                    {
                        // This path runs only when AutoCAD rejects the matrix as invalid. It keeps
                        // the matrix's translation as the position and the angle of its X axis in
                        // the XY plane, in radians, as the rotation. Any other error leaves the
                        // reference unchanged.
                        blkRef.Position = new Point3d(transform.Translation.ToArray());

                        var rot = transform.CoordinateSystem3d.Xaxis.AngleOnPlane(new Plane());
                        blkRef.Rotation = rot;
                    }
                }

                transaction.Commit();
            }
        }

        /// <summary>
        /// Set the layer of the entity with name and the handle.
        /// If the layerHandle is not null, use the layer handle to find correct layer;
        /// Otherwise, use the layerName
        /// </summary>
        /// <param name="referenceId"></param>
        /// <param name="layerName"></param>
        /// <param name="layerHandle"></param>
        public static void SetEntityLayer(ObjectId referenceId, string layerName, string layerHandle)
        {
            // Picks the layer by handle first, then by name, creating a layer of that name when
            // none exists. When neither gives a layer, the entity keeps its layer. The id must be
            // an entity, because it is cast to Entity and opened for write.
            using (Transaction transaction = referenceId.Database.TransactionManager.StartTransaction())
            {
                Entity entity = (Entity)referenceId.GetObject(OpenMode.ForWrite);
                ObjectId layerId = ObjectId.Null;

                if (!string.IsNullOrEmpty(layerHandle))
                {
                    layerId = LayerUtilities.GetLayerByHandle(referenceId.Database, layerHandle);
                }

                if (layerId.IsNull && !string.IsNullOrEmpty(layerName))
                {
                    //if there isn't the same handle, just use layer name to find it
                    layerId = LayerUtilities.GetOrCreateLayerByName(referenceId.Database, layerName);
                }

                if (!layerId.IsNull)
                {
                    entity.LayerId = layerId;
                }

                transaction.Commit();
            }
        }

        /// <summary>
        /// Compose a string serving the purpose of block name for asset instance context
        /// </summary>
        /// <param name="assetContext">asset instance context object</param>
        /// <returns>block name for the asset instance context</returns>
        public static string ComposeForBlockName(AssetInstanceContext assetContext)
        {
            // Builds a definition name that is the same for all instances sharing family, on-disk
            // version and effective key parameter values, so that such instances can reuse one
            // block definition. Key parameters start from the family's defaults. They are then
            // overridden by the active variant's values and then by the context's parameters, each
            // time only for names that are already keys, so non-key values never affect the name.
            // The result reads FDS_<family id>_Asset_<hash>, followed by _<identifier> when the
            // context has a non-parallel landing surface.
            Family currFamily = assetContext.AssetFamily;

            StringBuilder stringBuilder = new StringBuilder();

            stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "FDS_{0}_Asset", currFamily.Id);

            Dictionary<string, string> propertiesUsedToCalcHash = new Dictionary<string, string>();

            foreach (InventorParameter parameter in currFamily.FamilyParameters)
            {
                if (parameter.IsKey)
                {
                    // Dictionary.Add throws ArgumentException if the family lists the same key
                    // parameter name twice.
                    propertiesUsedToCalcHash.Add(parameter.ParameterName, parameter.ParameterValue);
                }
            }

            if (!string.IsNullOrEmpty(assetContext.ActiveAssetVariant) && currFamily.HasVariants)
            {
                // The result of GetVariantWithName is used directly, so the active variant name
                // must exist in the family whenever HasVariants is true.
                foreach (KeyValuePair<string, VariantParameterInfo> variantParameter in currFamily.GetVariantWithName(assetContext.ActiveAssetVariant).Parameters)
                {
                    if (propertiesUsedToCalcHash.ContainsKey(variantParameter.Key))
                    {
                        propertiesUsedToCalcHash[variantParameter.Key] = variantParameter.Value.Value;
                    }
                }
            }

            if (assetContext.AssetParameters != null)
            {
                foreach (KeyValuePair<string, string> param in assetContext.AssetParameters)
                {
                    if (propertiesUsedToCalcHash.ContainsKey(param.Key))
                    {
                        propertiesUsedToCalcHash[param.Key] = param.Value;
                    }
                }
            }

            // The hash covers the family id, VersionOnDisk and the merged key values, with the
            // fixed argument 24. A new version on disk therefore yields a new name, and so a new
            // definition.
            string hashString = AssetInstanceUtils.GetAssetInstanceHashString(currFamily.Id.ToString(), currFamily.VersionOnDisk, 24, propertiesUsedToCalcHash);
            stringBuilder.Append('_').Append(hashString);

            if (assetContext.HasNonParallelLandingSurface)
            {
                stringBuilder.Append('_').Append(assetContext.NonParallelInstanceIdentifier);
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Set the Scale factors for asset instances
        /// </summary>
        /// <param name="database">The current database</param>
        /// <param name="blkRefId">The object Id of asset instance with its names defined as block reference</param>
        public static void SetBlockScale(Database database, ObjectId blkRefId)
        {
            // Sets a uniform scale equal to UnitFactor, which AutoCAD derives from the
            // definition's units and the database's INSUNITS. For a definition in centimetres
            // placed in a millimetre drawing this is 10. Any previous scale is overwritten. Runs
            // in its own committed transaction.
            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
                BlockReference blkRef = (BlockReference)transaction.GetObject(blkRefId, OpenMode.ForWrite);

                blkRef.ScaleFactors = new Scale3d(blkRef.UnitFactor);

                transaction.Commit();
            }
        }

        /// <summary>
        /// Set the visibility of an asset instance.
        /// </summary>
        /// <param name="database"></param>
        /// <param name="assetBlockRefId"></param>
        /// <param name="isVisible"></param>
        public static void SetVisibility(Database database, ObjectId assetBlockRefId, bool isVisible)
        {
            // Shows or hides one reference in its own committed transaction. A null database or a
            // null id throws ArgumentNullException.
            if (null == database)
                throw new ArgumentNullException("database");

            if (ObjectId.Null == assetBlockRefId)
                throw new ArgumentNullException("assetBlockRefId");

            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
                BlockReference assetBlockRef = (BlockReference)transaction.GetObject(assetBlockRefId, OpenMode.ForWrite);

                if (null == assetBlockRef)
                    return;

                assetBlockRef.Visible = isVisible;

                transaction.Commit();
            }
        }

        /// <summary>
        /// Explode the nested asset block to top level of block definition.
        /// </summary>
        /// <param name="transaction">The transaction</param>
        /// <param name="currBlockReference">The current block reference</param>
        public static void ExplodeNestedAssetBlock(Transaction transaction, BlockReference currBlockReference)
        {
            // Works recursively, depth first. In a plain named definition, nested block references
            // are handled before this reference itself is exploded into its owner with
            // ExplodeToOwnerSpace. References to external, overlay or anonymous definitions stop
            // the descent and stay whole.
            if (DwgAssetIdentifier.IsAssetInstance(currBlockReference))
            {
                // Don't explode the nested asset instance.
                // All nested assets are in the same level since the explode will be done recurily in this function.
                return;
            }

            BlockTableRecord blockTableRecord = (BlockTableRecord)transaction.GetObject(currBlockReference.BlockTableRecord, OpenMode.ForWrite);
            if (blockTableRecord.IsFromExternalReference || blockTableRecord.IsFromOverlayReference || blockTableRecord.IsAnonymous)
            {
                return;
            }

            foreach (var entityId in blockTableRecord)
            {
                if (entityId.ObjectClass == AutoCad.Runtime.RXObject.GetClass(typeof(BlockReference)))
                {
                    // Nested references are opened for write, because the recursive call may
                    // explode each of them.
                    BlockReference nestedBlockReference = (BlockReference)transaction.GetObject(entityId, OpenMode.ForWrite);
                    ExplodeNestedAssetBlock(transaction, nestedBlockReference);
                }
            }

            currBlockReference.ExplodeToOwnerSpace();
        }

        /// <summary>
        /// Check whether the block reference contains asset block as child.
        /// </summary>
        /// <param name="blockRef">The block definition to be checked</param>
        /// <returns>The block definition to be checked</returns>
        public static bool ContainsAsset(BlockReference blockRef)
        {
            // Searches a reference's definition depth first for any asset instance, recursing into
            // nested block references, and returns true at the first hit. External and overlay
            // definitions count as containing none. Objects are opened with ObjectId.GetObject, so
            // a transaction must be active on the database.
            BlockTableRecord blockTableRecord = (BlockTableRecord)blockRef.BlockTableRecord.GetObject(OpenMode.ForRead);
            if (blockTableRecord.IsFromExternalReference || blockTableRecord.IsFromOverlayReference)
                return false;

            foreach (ObjectId entityId in blockTableRecord)
            {
                if (DwgAssetIdentifier.IsAssetInstance(entityId))
                    return true;

                if (entityId.ObjectClass == AutoCad.Runtime.RXObject.GetClass(typeof(BlockReference)) && ContainsAsset((BlockReference)entityId.GetObject(OpenMode.ForRead)))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Set asset instance isvisible
        /// </summary>
        /// <param name="assetTagAttrRef">asset tag attribute reference</param>
        /// <param name="descriptorAttrRef">descriptor attribute referece</param>
        /// <param name="bAssetTagInvisible">out parameter, the asset tag is visibble or not</param>
        /// <param name="bDescriptorInvisible">out parameter, the descriptor is visibble or not</param>
        private static void SetAnnotationAttributeReferenceToInvisible(AttributeReference assetTagAttrRef, AttributeReference descriptorAttrRef,
            out bool bAssetTagInvisible, out bool bDescriptorInvisible)
        {
            // Hides the asset tag and descriptor and reports their earlier Invisible flags through
            // the out values, so the caller can restore them after measuring extents. A null
            // attribute reports false and is skipped. Both attributes must be open for write.
            bAssetTagInvisible = false;
            bDescriptorInvisible = false;

            if (null != assetTagAttrRef)
            {
                bAssetTagInvisible = assetTagAttrRef.Invisible;
                assetTagAttrRef.Invisible = true;
            }

            if (null != descriptorAttrRef)
            {
                bDescriptorInvisible = descriptorAttrRef.Invisible;
                descriptorAttrRef.Invisible = true;
            }
        }

        /// <summary>
        /// Update asset tag attribute reference text
        /// </summary>
        /// <param name="assetTagAttrRef">asset tag attribute reference</param>
        /// <param name="assetTagExtAttrRef">pre-existing asset tag ext attribute reference</param>
        /// <param name="assetTagText">target text string for asset tag attribute</param>
        /// <param name="assetTagExtText">target text string for asset tag ext attribute</param>
        private static void UpdateAssetTagAttributeReferenceText(AttributeReference assetTagAttrRef, AttributeReference assetTagExtAttrRef, string assetTagText, string assetTagExtText)
        {
            // Each text is written only when its attribute exists and the text is not empty, so
            // null or an empty string keeps the current text. The texts are written as given,
            // without MText escaping.
            if (null != assetTagAttrRef && !string.IsNullOrEmpty(assetTagText))
            {
                assetTagAttrRef.TextString = assetTagText;
            }

            if (null != assetTagExtAttrRef && !string.IsNullOrEmpty(assetTagExtText))
            {
                assetTagExtAttrRef.TextString = assetTagExtText;
            }
        }

        /// <summary>
        /// Update the block attrib reference
        /// </summary>
        /// <param name="blkref">The block reference need to be updated</param>
        /// <param name="textHeight">The attribute reference text height</param>
        /// <param name="assetTagText">the asset tag text</param>
        /// <param name="assetTagExtText">extended asset tag text</param>
        public static void UpdateBlockAttribute(BlockReference blkref, double textHeight, string assetTagText = null, string assetTagExtText = null)
        {
            // Resizes and re-places a reference's annotation attributes in its own committed
            // transaction, optionally writing new tag texts first. A reference without attributes
            // returns at once. Annotation attributes take textHeight when it is positive; other
            // attributes are only scaled by UnitFactor. Each annotation attribute gets the same
            // computed point as both its alignment point and its position.
            if (0 == blkref.AttributeCollection.Count)
                return;

            using (Transaction transaction = blkref.Database.TransactionManager.StartTransaction())
            {
                AttributeReference assetTagAttrRef = null;
                AttributeReference assetTagExtAttrRef = null;
                AttributeReference descriptorAttrRef = null;
                AttributeReference descriptorExtAttrRef = null;

                AnnotationUtils.GetAnnotationAttributes(transaction, blkref, OpenMode.ForWrite,
                    out assetTagAttrRef, out assetTagExtAttrRef, out descriptorAttrRef, out descriptorExtAttrRef);

                UpdateAssetTagAttributeReferenceText(assetTagAttrRef, assetTagExtAttrRef, assetTagText, assetTagExtText);

                bool bAssetTagInvisible;
                bool bDescriptorInvisible;
                SetAnnotationAttributeReferenceToInvisible(assetTagAttrRef, descriptorAttrRef, out bAssetTagInvisible, out bDescriptorInvisible);

                double xmin = 0;
                double ymin = 0;
                double xmax = 0;
                double ymax = 0;
                // Any AutoCAD error other than BoundingBoxCannotBeComputed is also caught. In that
                // case all four bounds stay at zero, so the attributes are placed around x 0 and y
                // 0.
                try
                {
                    xmin = blkref.GeometricExtents.MinPoint.X;
                    ymin = blkref.GeometricExtents.MinPoint.Y;
                    xmax = blkref.GeometricExtents.MaxPoint.X;
                    ymax = blkref.GeometricExtents.MaxPoint.Y;
                }
                catch (Autodesk.AutoCAD.Runtime.Exception ex)
                {
                    //if asset block is empty, use its position as extends
                    if (ex.ErrorStatus == Autodesk.AutoCAD.Runtime.ErrorStatus.BoundingBoxCannotBeComputed)
                    {
                        xmax = xmin = blkref.Position.X;
                        ymax = ymin = blkref.Position.Y;
                    }
                }

                // Both flags equal Top alignment, giving the same placement as SetAnnotations. Top
                // puts the tags one height below the bottom and the descriptors 2.5 heights below
                // it. Otherwise the tags sit 0.75 heights above the vertical middle and the
                // descriptors 0.75 heights below it. Z comes from the reference's position rather
                // than from each attribute.
                bool needUpdatePointPosition = AnnotationSettings.CurrentSettings.VerticalAlignment == AnnotationVerticalAlignment.Top;
                bool deviatePointPosition = needUpdatePointPosition;

                for (int i = 0; i < blkref.AttributeCollection.Count; i++)
                {
                    AttributeReference attrReference = transaction.GetObject(blkref.AttributeCollection[i], OpenMode.ForWrite) as AttributeReference;
                    if (attrReference == assetTagAttrRef || attrReference == assetTagExtAttrRef || attrReference == descriptorAttrRef || attrReference == descriptorExtAttrRef)
                    {
                        // A non-annotative attribute's height is divided by the Scale of the
                        // database's current annotation scale: a height of 2 with a Scale of 0.5
                        // becomes 4. Annotative attributes keep the height just set.
                        if (textHeight > 0)
                        {
                            attrReference.Height = textHeight;
                        }

                        if (attrReference.Annotative == AnnotativeStates.False && attrReference.Height > 0)
                        {
                            attrReference.Height = attrReference.Height / blkref.Database.Cannoscale.Scale;
                        }

                        if (attrReference == assetTagAttrRef || attrReference == assetTagExtAttrRef)
                        {
                            // the annotation is under the asset
                            if (needUpdatePointPosition)
                            {
                                attrReference.AlignmentPoint = new Point3d((xmin + xmax) / 2, ymin - attrReference.Height, blkref.Position.Z);
                            }
                            else
                            {
                                attrReference.AlignmentPoint = deviatePointPosition
                                    ? new Point3d((xmin + xmax) / 2, (ymin + ymax) / 2, blkref.Position.Z)
                                    : new Point3d((xmin + xmax) / 2, (ymin + ymax) / 2 + attrReference.Height * 0.75, blkref.Position.Z);
                            }

                            // Position is set equal to the alignment point, so the two stay in
                            // step.
                            attrReference.Position = attrReference.AlignmentPoint;

                            if (attrReference == assetTagAttrRef)
                            {
                                // Only the main tag and the main descriptor get their saved
                                // visibility back. The extended ones were never hidden here and
                                // keep their own.
                                attrReference.Invisible = bAssetTagInvisible;
                            }
                        }
                        else
                        {
                            if (AnnotationSettings.CurrentSettings.VerticalAlignment == AnnotationVerticalAlignment.Top)
                            {
                                attrReference.AlignmentPoint = (needUpdatePointPosition) ?
                                            new Point3d((xmin + xmax) / 2, ymin - attrReference.Height * 2.5, blkref.Position.Z)
                                            : new Point3d((xmin + xmax) / 2, ymin - attrReference.Height, blkref.Position.Z);
                            }
                            else
                            {
                                attrReference.AlignmentPoint = needUpdatePointPosition ?
                                            new Point3d((xmin + xmax) / 2, (ymin + ymax) / 2, blkref.Position.Z)
                                            : new Point3d((xmin + xmax) / 2, (ymin + ymax) / 2 - attrReference.Height * 0.75, blkref.Position.Z);
                            }

                            attrReference.Position = attrReference.AlignmentPoint;

                            if (attrReference == descriptorAttrRef)
                            {
                                attrReference.Invisible = bDescriptorInvisible;
                            }
                        }

                        if (attrReference.IsMTextAttribute)
                        {
                            attrReference.UpdateMTextAttribute();
                        }
                    }
                    else if (attrReference.Height > 0)
                    {
                        // A non-annotation attribute is scaled by UnitFactor from its current
                        // height: 0.2 with a UnitFactor of 10 becomes 2.
                        attrReference.Height = attrReference.Height * blkref.UnitFactor;
                    }
                }

                transaction.Commit();
            }
        }

        /// <summary>
        /// Brings a reference's descriptor and extended descriptor in line with its definition. For
        /// each definition attribute of those two types, a missing reference is added using the
        /// annotation font height value from the settings. An existing one takes the definition's
        /// text and is refreshed if it is multi-line. Other attribute types are ignored. Runs in
        /// the caller's transaction and does not commit.
        /// </summary>
        public static void UpdateDescriptorAttributeReferences(Transaction transaction, BlockReference blockRef)
        {
            AttributeReference assetTagAttrRef = null;
            AttributeReference assetTagExtAttrRef = null;
            AttributeReference descriptorAttrRef = null;
            AttributeReference descriptorExtAttrRef = null;

            AnnotationUtils.GetAnnotationAttributes(transaction, blockRef, OpenMode.ForWrite,
                out assetTagAttrRef, out assetTagExtAttrRef, out descriptorAttrRef, out descriptorExtAttrRef);

            AnnotationSettings annoSettings = AnnotationSettings.CurrentSettings;
            BlockTableRecord assetBlockTableRecord = transaction.GetObject(blockRef.BlockTableRecord, OpenMode.ForRead) as BlockTableRecord;
            foreach (ObjectId id in assetBlockTableRecord)
            {
                AttributeDefinition attrDef = transaction.GetObject(id, OpenMode.ForRead) as AttributeDefinition;
                if (null != attrDef)
                {
                    EAnnotationType annotationType = AnnotationUtils.GetAnnotationAttributeType(attrDef);
                    if (annotationType == EAnnotationType.eDescriptor)
                    {
                        if (null == descriptorAttrRef)
                        {
                            AnnotationUtils.AddAttributeReference(transaction, blockRef, attrDef, annotationType, annoSettings.AnnotationFontHeightValue);
                        }
                        else
                        {
                            descriptorAttrRef.TextString = attrDef.TextString;
                            if (descriptorAttrRef.IsMTextAttribute)
                            {
                                descriptorAttrRef.UpdateMTextAttribute();
                            }
                        }
                    }
                    else if (annotationType == EAnnotationType.eDescriptorExtended)
                    {
                        if (null == descriptorExtAttrRef)
                        {
                            AnnotationUtils.AddAttributeReference(transaction, blockRef, attrDef, annotationType, annoSettings.AnnotationFontHeightValue);
                        }
                        else
                        {
                            descriptorExtAttrRef.TextString = attrDef.TextString;
                            if (descriptorExtAttrRef.IsMTextAttribute)
                            {
                                descriptorExtAttrRef.UpdateMTextAttribute();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// update the asset instance's exsited information when resource instance GUID changed.
        /// </summary>
        /// <param name="oldBlkRefId"></param>
        /// <param name="newBlkRef"></param>
        /// <param name="resourceInstance"></param>
        public static IEnumerable<ObjectId> UpdateAttachedResourceInfo(ObjectId oldBlkRefId, BlockReference newBlkRef, ResourceInstance resourceInstance)
        {
            // Moves resource data from an old reference to its replacement. The old reference's
            // XData is copied onto newBlkRef, which must be open for write, and the old id in the
            // resource's 2D representation ids is swapped for the new one. Null is returned when
            // the old id is not resource geometry, has no XData, or is not among the
            // representation ids; the XData is copied before that last check. The new id is
            // appended at the end, so [A, old, B] becomes [A, B, new].
            if (false == DwgResourceIdentifier.IsResourceGeometry(oldBlkRefId))
            {
                return null;
            }

            //1. read the existing XDATA of the old block, add to the new block
            var rb = oldBlkRefId.GetObject(OpenMode.ForRead).XData;
            if (null == rb)
            {
                return null;
            }

            newBlkRef.XData = rb;

            //2. replace the old block in the related 2D views of this resource
            List<ObjectId> representationBlkRefIds = resourceInstance.Representation2DData.GetObjectIdsFromRepresentationData().ToList();
            if (!representationBlkRefIds.Contains(oldBlkRefId))
            {
                return null;
            }

            if (representationBlkRefIds.Remove(oldBlkRefId))
            {
                representationBlkRefIds.Add(newBlkRef.ObjectId);
            }

            return representationBlkRefIds;
        }

        /// <summary>
        /// Update a resource instance to a new one
        /// </summary>
        /// <param name="oldBlkRefId"></param>
        /// <param name="newBlkRefId"></param>
        public static void UpdateResourceInstance(ObjectId oldBlkRefId, ObjectId newBlkRefId)
        {
            // Replaces the geometry behind a resource instance, in its own committed transaction.
            // The instance is found from the old reference through the factory model, and XData
            // and representation ids move to the new reference. Only when that yields a list is
            // the resource service told to update the instance, with the new ids, its base point
            // and its display name.
            Database database = oldBlkRefId.Database;
            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
                FactoryDatabase currentFactoryDatabase = new FactoryDatabase(database);

                //1. Replace the asset instance
                ResourceInstance resourceInstance = DwgResourceUtilities.GetResourceInstanceFromGeometryId(currentFactoryDatabase.ResourceService.FactoryModel.ModelsContainer, oldBlkRefId);
                BlockReference newBlkRef = newBlkRefId.GetObject(OpenMode.ForWrite) as BlockReference;

                var representationBlkRefIds = UpdateAttachedResourceInfo(oldBlkRefId, newBlkRef, resourceInstance);

                // Update the resource instance when the ObjectId of the representation block reference changed.
                if (representationBlkRefIds != null)
                {
                    var resourceArgs = new DwgResourceEntityArgs(database, representationBlkRefIds, resourceInstance.BasePoint);
                    currentFactoryDatabase.ResourceService.UpdateResourceInstance(resourceArgs, resourceInstance, resourceInstance.DisplayName);
                }

                //3. Commit the transaction
                transaction.Commit();
            }
        }

        /// <summary>
        /// Deserialize a string into a list of arrays of doubles which each array double contains 16 values representing a 4x4 matrix.
        /// </summary>
        /// <param name="str">a string contains list of arrays of doubles</param>
        /// <returns>a list of arrays of doubles which each array double contains 16 values representing a 4x4 matrix</returns>      
        public static double[][] DeserializeConnectorsTransformation(string str)
        {
            // Parses text written by SearilizeConnectorsTransformation: '|' separates matrices and
            // ',' separates values, which are read with the invariant culture. Each array has 16
            // slots. Fewer values leave trailing zeros, and more than 16 throw
            // IndexOutOfRangeException. An empty string gives one empty piece, which double.Parse
            // rejects with FormatException. Example: 1,2|3 gives two arrays starting 1, 2, 0 and
            // 3, 0, 0.
            char[] separators = new char[] { '|' };
            string[] connectorStrings = str.Split(separators);
            double[][] result = new double[connectorStrings.Length][];

            int count = 0;
            foreach (string connectorString in connectorStrings)
            {
                separators = new char[] { ',' };
                string[] connectorTransformString = connectorString.Split(separators);
                result[count] = new double[16];
                int index = 0;
                foreach (string transformString in connectorTransformString)
                {
                    double transform = double.Parse(transformString, CultureInfo.InvariantCulture);
                    result[count][index++] = transform;
                }
                count++;
            }

            return result;
        }

        /// <summary>
        /// Serialize a list of arrays of doubles which each array double contains 16 values representing a 4x4 matrix into a string.
        /// </summary>
        /// <param name="array">A list of arrays of doubles which each array double contains 16 values representing a 4x4 matrix.</param>
        /// <returns>A string which contains the list of arrays of doubles</returns>
        public static string SearilizeConnectorsTransformation(double[][] array)
        {
            // Writes each value with the invariant culture, joined by ',' within a matrix and by
            // '|' between matrices, with no trailing separator. [[1, 2], [3]] gives 1,2|3, and an
            // empty array gives an empty string. Arrays of any length are written, not only 16.
            string str = string.Empty;
            for (int i = 0; i < array.Length; i++)
            {
                string matrixString = string.Empty;
                for (int j = 0; j < array[i].Length; j++)
                {
                    matrixString += array[i][j].ToString(CultureInfo.InvariantCulture);
                    if (j != array[i].Length - 1)
                    {
                        matrixString += ",";
                    }
                }

                str += matrixString;
                if (i != array.Length - 1)
                {
                    str += "|";
                }
            }

            return str;
        }

        /// <summary>
        /// Whether the the input DWG file is the Inventor DWG? 
        /// </summary>
        /// <param name="dwgFilePath"></param>
        /// <returns></returns>
        public static bool IsInventorDWG(string dwgFilePath)
        {
            // Reads the DWG into a side database with all sharing allowed and reports whether its
            // named objects dictionary has the IDW_DICT_ROOT key. A missing file returns false
            // without any read. The transaction only reads and is disposed without a commit.
            bool result = false;
            if (!File.Exists(dwgFilePath))
            {
                return result;
            }

            using (Database currentDatabase = new Database(false, true))
            {
                currentDatabase.ReadDwgFile(dwgFilePath, FileOpenMode.OpenForReadAndAllShare, true, null);

                using (Transaction transaction = currentDatabase.TransactionManager.StartTransaction())
                {
                    DBDictionary dbDictionary = (DBDictionary)transaction.GetObject(currentDatabase.NamedObjectsDictionaryId, OpenMode.ForRead);

                    if (dbDictionary.Contains("IDW_DICT_ROOT"))
                    {
                        result = true;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Judge whether the 2d view of the asset is generated manually.
        /// </summary>
        /// <param name="family">The family of the asset.</param>
        /// <returns>Return true if the publish settings of the asset require a manually selected 2d view.</returns>
        public static bool IsUserSelected2D(Family family)
        {
            // Reads PublishSettings.xml from the family folder and returns true only when its
            // Generate2D value is Manually; a missing file gives false. The file is opened
            // read-only with read sharing.
            bool result = false;

            string publishSettingsFilePath = Path.Combine(family.DirectoryPath, "PublishSettings.xml");
            if (File.Exists(publishSettingsFilePath))
            {
                using (FileStream fileStream = new FileStream(publishSettingsFilePath,
                    FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    PublishSettings publishSetting = Utils.SerializableUtil.Load<PublishSettings>(fileStream);
                    result = (Generate2D.Manually == publishSetting.Generate2D);
                }
            }

            return result;
        }

        /// <summary>
        /// Replace an asset instance with an existing instance and install parameters;
        /// The context information of the old instance will be lost by doing this.
        /// </summary>
        /// <param name="assetBlockRefId">The id of the instance to be replaced</param>
        /// <param name="transaction">The open transaction in the database</param>
        /// <param name="familyId">The Id of the family of the instance that will replace the old one</param>
        /// <param name="instanceName">The name of the new instance</param>
        /// <param name="instanceId">The Id of the new instance</param>
        /// <param name="parameters">The dictionaries of the new instance parameters;</param>
        /// <param name="bUpdateInstanceProperties">Flag to update the instance properties</param>
        /// <param name="nplsModel">The NPLS model.</param>
        /// <returns>The id of the new instance</returns>
        public static ObjectId ReplaceAssetInstance(ObjectId assetBlockRefId, Transaction transaction, string familyId, string instanceName, string instanceId,
            IDictionary<string, string> parameters, bool bUpdateInstanceProperties = true, AssetNPLSModel nplsModel = null)
        {
            // Throws ArgumentException unless the id is a non-null asset instance, and then uses
            // the general block replacement.
            if (assetBlockRefId.IsNull || !DwgAssetIdentifier.IsAssetInstance(assetBlockRefId))
                throw new ArgumentException("Invalid parameter", "assetBlockRefId");

            return ReplaceBlockInstance(assetBlockRefId, transaction, familyId, instanceName, instanceId, parameters, bUpdateInstanceProperties, nplsModel);
        }

        /// <summary>
        /// Points an existing block reference at the definition for familyId and parameters. A
        /// definition of the same name is reused, or a new one is built from a freshly requested
        /// DWG representation. The reference is then rescaled, its descriptors are synced and, when
        /// asked, its asset data is rewritten. ObjectId.Null is returned with no changes when the
        /// family is unknown, no representation or content comes back, or no definition results. A
        /// non-reference id throws ArgumentException, and a familyId that is not a Guid throws
        /// FormatException.
        /// </summary>
        public static ObjectId ReplaceBlockInstance(ObjectId blockRefId, Transaction transaction, string familyId, string instanceName, string instanceId,
                                                                IDictionary<string, string> parameters, bool bUpdateInstanceProperties = true,
                                                                AssetNPLSModel nplsModel = null)
        {
            if (blockRefId.ObjectClass != AutoCad.Runtime.RXObject.GetClass(typeof(BlockReference)))
                throw new ArgumentException("Invalid parameter", "blockRefId");

            BlockReference blkRef = transaction.GetObject(blockRefId, OpenMode.ForWrite, false) as BlockReference;

            Family family = Core.Main.FactoryCore.AssetDataService.AssetDataSources.GetFamilyById(Guid.Parse(familyId));
            if (null == family)
            {
                return ObjectId.Null;
            }

            AssetInstanceContext context = BuildAssetInstanceContext(family, parameters, nplsModel);
            string blockName = ComposeForBlockName(context);

            ObjectId blockRecordId;
            Database database = blockRefId.Database;
            BlockTable blockTable = (BlockTable)transaction.GetObject(database.BlockTableId, OpenMode.ForRead, false);
            bool hasSameBlockName = blockTable.Has(blockName);

            // As in GetBlockDefFromFile, a non-parallel landing surface discards a definition of
            // the same name so that it is rebuilt below.
            if (hasSameBlockName && context.HasNonParallelLandingSurface)
            {
                ObjectId existingBlockRecordId = blockTable[blockName];
                BlockTableRecord existingBlockTableRecord = transaction.GetObject(existingBlockRecordId, OpenMode.ForWrite) as BlockTableRecord;
                if (null != existingBlockTableRecord)
                    existingBlockTableRecord.Erase();

                hasSameBlockName = false;
            }

            // Reuse the block definition
            if (hasSameBlockName == true)
            {
                blockRecordId = blockTable[blockName];
            }
            else
            {
                // Create new block definition.
                IRepresentationInstance representationInstance = Library.GetAssetInstance(new AssetInstanceServiceOptions(new Guid().ToString(), new Guid(familyId),
                    new ReadOnlyDictionary<string, string>(parameters), family.InstanceProperties,
                    FactoryApiWellKnownFormats.DWGFormat, GetAssetInstanceFileFolder(), nplsModel));
                // The representation is requested in DWG format together with the folder from
                // GetAssetInstanceFileFolder, which may be null. Its root content piece's
                // AbsolutePath is the file that GetBlockDefFromFile reads.
                if (null == representationInstance)
                {
                    return ObjectId.Null;
                }

                IRepresentationContentPiece contentPiece = representationInstance.RootContentPiece;
                if (null == contentPiece)
                {
                    return ObjectId.Null;
                }

                blockRecordId = GetBlockDefFromFile(database, contentPiece.AbsolutePath, blockName, context, transaction);
            }

            if (blockRecordId.IsNull)
            {
                return ObjectId.Null;
            }

            // Switching BlockTableRecord keeps the reference's position, rotation and existing
            // attribute references. The scale is then reset to the UnitFactor of the new
            // definition.
            blkRef.BlockTableRecord = blockRecordId;
            blkRef.ScaleFactors = new Scale3d(blkRef.UnitFactor);

            UpdateDescriptorAttributeReferences(transaction, blkRef);

            if (bUpdateInstanceProperties)
            {
                // The instance property model is fetched for this reference. Its Summary, Project
                // and Descriptor groups are replaced by the family's copies, keeping each
                // property's DisplayInCAD flag. Key parameters, instance parameters, bounding box
                // and pivot are read back from the new definition; when absent they default to
                // empty lists, Rect3D.Empty and the identity matrix. They are then written as the
                // instance's data under instanceName and instanceId.
                FactoryAssetInstancePropertyModel blkRefInstancePropertyModel = FactoryHost.Host.FactoryDataModelHandler.GetAssetInstanceModel(blkRef.Id).InstanceProperties;
                CopyPropertyGroup(family.InstanceProperties, blkRefInstancePropertyModel, "Summary", true);
                CopyPropertyGroup(family.InstanceProperties, blkRefInstancePropertyModel, "Project", true);
                CopyPropertyGroup(family.InstanceProperties, blkRefInstancePropertyModel, "Descriptor", true);

                string parameterJsonStr;
                string instanceParameterJsonStr;
                string boundingBoxJsonStr;
                string pivotJsonStr;

                DwgAssetIdentifier.GetAssetDefinitionInfo(blockRecordId, transaction, out parameterJsonStr,
                    out instanceParameterJsonStr, out boundingBoxJsonStr, out pivotJsonStr);

                List<AssetKeyParameter> keyParameterList = new List<AssetKeyParameter>();
                if (!string.IsNullOrWhiteSpace(parameterJsonStr))
                    keyParameterList = SerializableUtil.DeserializeFromString<List<AssetKeyParameter>>(parameterJsonStr);

                List<AssetKeyParameter> nonKeyParameterList = new List<AssetKeyParameter>();
                if (!string.IsNullOrWhiteSpace(instanceParameterJsonStr))
                    nonKeyParameterList = SerializableUtil.DeserializeFromString<List<AssetKeyParameter>>(instanceParameterJsonStr);

                Rect3D boundingBox = Rect3D.Empty;
                if (!string.IsNullOrWhiteSpace(boundingBoxJsonStr))
                    boundingBox = SerializableUtil.DeserializeFromString<Rect3D>(boundingBoxJsonStr);

                Matrix3D pivot = Matrix3D.Identity;
                if (!string.IsNullOrWhiteSpace(pivotJsonStr))
                    pivot = SerializableUtil.DeserializeFromString<Matrix3D>(pivotJsonStr);

                DwgAssetIdentifier.SetAssetInstanceInfo(blkRef.Id, transaction, family, boundingBox, pivot,
                    instanceName, instanceId, keyParameterList, nonKeyParameterList, blkRefInstancePropertyModel, false);
            }

            return blkRef.ObjectId;
        }

        /// <summary>
        /// Build AssetInstanceContext instance from family etc.
        /// </summary>
        /// <param name="family">Family</param>
        /// <param name="parameters">Parameters</param>
        /// <param name="nplsModel">The NPLS model.</param>
        /// <returns>AssetInstanceContext instance</returns>
        private static AssetInstanceContext BuildAssetInstanceContext(Family family, IDictionary<string, string> parameters, AssetNPLSModel nplsModel)
        {
            // Builds the context that ComposeForBlockName and GetBlockDefFromFile read. For
            // families with variants, the active variant is the one matched against the
            // parameters. An NPLS model turns on the non-parallel landing surface flag and
            // supplies the identifier that ComposeForBlockName appends to the name.
            AssetInstanceContext context = new AssetInstanceContext
            {
                AssetFamily = family,
                AssetParameters = parameters,
                HasNonParallelLandingSurface = false,
            };

            if (family.HasVariants)
            {
                context.ActiveAssetVariant = family.GetMatchedVariantName(parameters, true);
            }

            if (nplsModel != null)
            {
                context.HasNonParallelLandingSurface = true;
                context.NonParallelInstanceIdentifier = nplsModel.NonParallelInstanceIdentifier;
            }

            return context;
        }

        #endregion

        /// <summary>
        /// Replaces groupName in modelTo with a copy of the same group from modelFrom, and does
        /// nothing when modelFrom lacks that group. With preserveDisplayInCAD, each property of the
        /// copy takes the DisplayInCAD flag of the old property with the same invariant name;
        /// properties new to the copy keep the family's flag. The new group is appended at the end
        /// of InstancePropertyGroups, so the order of groups can change.
        /// </summary>
        private static void CopyPropertyGroup(
            FactoryAssetInstancePropertyModel modelFrom,
            FactoryAssetInstancePropertyModel modelTo,
            string groupName,
            bool preserveDisplayInCAD)
        {
            PropertyGroup sourceGroup = modelFrom.GetGroup(groupName);
            if (null != sourceGroup)
            {
                // The old group is fetched before DeleteGroup, so its flags are still available
                // for the copy.
                PropertyGroup currentGroup = modelTo.GetGroup(groupName);

                modelTo.DeleteGroup(groupName);
                PropertyGroup newGroup = new PropertyGroup(sourceGroup, false);

                //update display in cad flag to the current model
                if (preserveDisplayInCAD && currentGroup != null)
                {
                    foreach (var currentProperty in currentGroup.Properties)
                    {
                        var property = newGroup.GetProperty(currentProperty.InvariantName);
                        if (property != null)
                        {
                            property.DisplayInCAD = currentProperty.DisplayInCAD;
                        }
                    }
                }

                modelTo.InstancePropertyGroups.Add(newGroup);
            }
        }

        /// <summary>
        /// Merge InstanceParameters into parameters if the property name are the same.
        /// </summary>
        /// <param name="parameters">source</param>
        /// <param name="instanceParameters">target</param>
        private static void MergeParameters(List<AssetKeyParameter> parameters, List<AssetKeyParameter> instanceParameters)
        {
            // For each definition parameter, the instance parameter with the same Name supplies
            // Value, Expression and the Values list. Definition parameters with no match keep
            // their values, and parameters found only on the instance are not added. Example:
            // definition [Width=1, Height=2] and instance [Width=5, Color=red] give [Width=5,
            // Height=2].
            foreach (var parameter in parameters)
            {
                var instanceParameter = instanceParameters.Find(p => p.Name == parameter.Name);
                if (instanceParameter != null)
                {
                    parameter.Value = instanceParameter.Value;
                    parameter.Expression = instanceParameter.Expression;
                    parameter.Values = instanceParameter.Values;
                }
            }
        }

        /// <summary>
        /// Replace a list of asset block instances in group, which matches the asset isntances 
        /// </summary>
        /// <param name="assetBlockRefIds">The object Id of asset instances with the same index as asset instance models list</param>
        /// <param name="transaction">The open transaction</param>
        /// <param name="assetInstances">asset instances with the same index as blockRefIds</param>
        /// <returns>The blockRefIds for those replaced instaces</returns>
        public static IList<ObjectId> ReplaceAssetInstances(IList<ObjectId> assetBlockRefIds, Transaction transaction, IList<FactoryAssetInstanceModel> assetInstances)
        {
            // Batch form of ReplaceBlockInstance for models matched by index to reference ids, in
            // the caller's transaction. The first pass builds contexts and queues one
            // representation request for each instance whose definition is missing or must be
            // rebuilt. One Library.GetAssetInstances call serves them all. The second pass swaps
            // definitions and rewrites data, merging the model's parameter values over the
            // definition's. Each instance that cannot be replaced contributes its unchanged id at
            // its index.
            if (null == transaction)
                throw new ArgumentException("Invalid parameter", "transaction");

            if (assetBlockRefIds.Count != assetInstances.Count)
                throw new InvalidOperationException("The number of block references doesn't match the number of asset instances to replace with.");

            List<ObjectId> result = new List<ObjectId>();

            if (0 == assetBlockRefIds.Count)
                return result;

            List<AssetInstanceContext> assetInstanceContexts = new List<AssetInstanceContext>();
            Dictionary<string, AssetInstanceServiceOptions> assetInstanceOptions = new Dictionary<string, AssetInstanceServiceOptions>();
            for (int i = 0; i < assetInstances.Count; i++)
            {
                FactoryAssetInstanceModel assetInstanceModel = assetInstances[i];
                ObjectId blockId = assetBlockRefIds[i];
                string entityId = assetInstanceModel.EntityId;

                if (blockId.ObjectClass != AutoCad.Runtime.RXObject.GetClass(typeof(BlockReference)))
                {
                    throw new InvalidOperationException("This object is not a block reference.");
                }

                // Parameter names must be unique within a model, because Dictionary.Add throws
                // ArgumentException on a duplicate.
                Dictionary<string, string> parameters = new Dictionary<string, string>();
                foreach (var parameter in assetInstanceModel.KeyParameterList)
                {
                    parameters.Add(parameter.Name, parameter.Value);
                }

                Family family = Core.Main.FactoryCore.AssetDataService.AssetDataSources.GetFamilyById(Guid.Parse(assetInstanceModel.Recipe.AssetID));
                if (null == family)
                {
                    // A null context keeps the per-index lists aligned; the second pass returns
                    // the unchanged id at that index.
                    assetInstanceContexts.Add(null);
                    continue;
                }

                AssetInstanceContext context = BuildAssetInstanceContext(family, parameters, assetInstanceModel.NPLS_Model);
                assetInstanceContexts.Add(context);

                string blockName = ComposeForBlockName(context);

                Database database = blockId.Database;
                BlockTable blockTable = (BlockTable)transaction.GetObject(database.BlockTableId, OpenMode.ForRead, false);
                bool hasSameBlockName = blockTable.Has(blockName);

                if (hasSameBlockName && context.HasNonParallelLandingSurface)
                {
                    ObjectId existingBlockRecordId = blockTable[blockName];
                    BlockTableRecord existingBlockTableRecord = transaction.GetObject(existingBlockRecordId, OpenMode.ForWrite) as BlockTableRecord;
                    if (null != existingBlockTableRecord)
                        existingBlockTableRecord.Erase();

                    hasSameBlockName = false;
                }

                if (!hasSameBlockName)
                {
                    AssetInstanceServiceOptions assetInstanceOptionsItem = new AssetInstanceServiceOptions(
                        assetInstanceModel.EntityId,
                        new Guid(assetInstanceModel.Recipe.AssetID),
                        new ReadOnlyDictionary<string, string>(parameters),
                        assetInstanceModel.InstanceProperties,
                        FactoryApiWellKnownFormats.DWGFormat,
                        GetAssetInstanceFileFolder(),
                        assetInstanceModel.NPLS_Model);
                    // Requests are keyed by EntityId, so two models with the same EntityId leave
                    // only the last request. The size check after the batch call compares against
                    // this count.
                    assetInstanceOptions[entityId] = assetInstanceOptionsItem;
                }
            }

            IDictionary<string, IRepresentationInstance> representationInstances = Library.GetAssetInstances((assetInstanceOptions.Values.ToList()));
            // If the service returns null, or a different number of results than requests, nothing
            // is replaced and an empty list comes back, even for instances whose definitions
            // already existed.
            if (null == representationInstances || representationInstances.Count != assetInstanceOptions.Count)
            {
                return result;
            }

            for (int idIndex = 0; idIndex < assetInstances.Count; idIndex++)
            {
                FactoryAssetInstanceModel assetInstanceModel = assetInstances[idIndex];
                ObjectId blockId = assetBlockRefIds[idIndex];
                AssetInstanceContext context = assetInstanceContexts[idIndex];

                if (null == context)
                {
                    result.Add(blockId);
                    continue;
                }

                // The name is composed again and the table checked again, so a definition created
                // earlier in this pass for another instance of the same name is reused. A missing
                // definition is built from the representation keyed by this model's EntityId.
                string blockName = ComposeForBlockName(context);

                ObjectId blockRecordId = ObjectId.Null;
                Database database = blockId.Database;
                BlockTable blockTable = (BlockTable)transaction.GetObject(database.BlockTableId, OpenMode.ForRead, false);
                bool hasSameBlockName = blockTable.Has(blockName);

                if (hasSameBlockName == true)
                {
                    blockRecordId = blockTable[blockName];
                }
                else
                {
                    IRepresentationContentPiece contentPiece = representationInstances[assetInstanceModel.EntityId].RootContentPiece;
                    if (null == contentPiece)
                    {
                        result.Add(blockId);
                        continue;
                    }

                    blockRecordId = GetBlockDefFromFile(database, contentPiece.AbsolutePath, blockName, context, transaction);
                }

                if (blockRecordId.IsNull)
                {
                    result.Add(blockId);
                    continue;
                }

                BlockReference blockRef = (BlockReference)transaction.GetObject(blockId, OpenMode.ForWrite, false);
                blockRef.BlockTableRecord = blockRecordId;
                blockRef.ScaleFactors = new Scale3d(blockRef.UnitFactor);

                UpdateDescriptorAttributeReferences(transaction, blockRef);

                Family family = Core.Main.FactoryCore.AssetDataService.AssetDataSources.GetFamilyById(Guid.Parse(assetInstanceModel.Recipe.AssetID));
                // Unlike ReplaceBlockInstance, the groups are copied into the model's own
                // InstanceProperties. The model's key and non-key parameter values are also merged
                // over those read from the definition before writing.
                FactoryAssetInstancePropertyModel blkRefInstancePropertyModel = assetInstanceModel.InstanceProperties;
                CopyPropertyGroup(family.InstanceProperties, blkRefInstancePropertyModel, "Summary", true);
                CopyPropertyGroup(family.InstanceProperties, blkRefInstancePropertyModel, "Project", true);
                CopyPropertyGroup(family.InstanceProperties, blkRefInstancePropertyModel, "Descriptor", true);

                string parameterJsonStr;
                string instanceParameterJsonStr;
                string boundingBoxJsonStr;
                string pivotJsonStr;

                DwgAssetIdentifier.GetAssetDefinitionInfo(blockRecordId, transaction, out parameterJsonStr,
                    out instanceParameterJsonStr, out boundingBoxJsonStr, out pivotJsonStr);

                List<AssetKeyParameter> keyParameterList = new List<AssetKeyParameter>();
                if (!string.IsNullOrWhiteSpace(parameterJsonStr))
                    keyParameterList = SerializableUtil.DeserializeFromString<List<AssetKeyParameter>>(parameterJsonStr);

                List<AssetKeyParameter> nonKeyParameterList = new List<AssetKeyParameter>();
                if (!string.IsNullOrWhiteSpace(instanceParameterJsonStr))
                    nonKeyParameterList = SerializableUtil.DeserializeFromString<List<AssetKeyParameter>>(instanceParameterJsonStr);

                MergeParameters(keyParameterList, assetInstanceModel.KeyParameterList);
                MergeParameters(nonKeyParameterList, assetInstanceModel.NonKeyParameterList);

                Rect3D boundingBox = Rect3D.Empty;
                if (!string.IsNullOrWhiteSpace(boundingBoxJsonStr))
                    boundingBox = SerializableUtil.DeserializeFromString<Rect3D>(boundingBoxJsonStr);

                Matrix3D pivot = Matrix3D.Identity;
                if (!string.IsNullOrWhiteSpace(pivotJsonStr))
                    pivot = SerializableUtil.DeserializeFromString<Matrix3D>(pivotJsonStr);

                DwgAssetIdentifier.SetAssetInstanceInfo(blockRef.Id, transaction, family, boundingBox, pivot,
                assetInstanceModel.InstanceName, assetInstanceModel.EntityId, keyParameterList, nonKeyParameterList, blkRefInstancePropertyModel,
                false);
                result.Add(blockRef.ObjectId);
            }

            return result;
        }

        /// <summary>
        /// Get asset instance file folder, taken from the workspace of the active Inventor project:
        /// 1. Inventor document project one
        /// 2. regular inventor project one
        /// 3. Let it be null, when asset instance file(s) are needed to save to the disk, asset cache folder will be used.
        /// </summary>
        /// <returns></returns>
        private static string GetAssetInstanceFileFolder()
        {
            // When the document project is set but gives no workspace, the general project is
            // still tried. The Factory Assets folder is created when it does not exist yet.
            string projectFilePath = null;
            string projectWorkspacePath = null;
            var settings = ContentSettings.CurrentSettings;

            if (!string.IsNullOrEmpty(settings.InventorDocumentProjectForLibraries))
            {
                projectWorkspacePath = InventorProject.GetInventorProjectWorkspace(settings.InventorDocumentProjectForLibraries);
            }

            if (string.IsNullOrEmpty(projectWorkspacePath))
            {
                projectFilePath = settings.InventorProjectForLibraries;
                if (!string.IsNullOrEmpty(projectFilePath))
                {
                    projectWorkspacePath = InventorProject.GetInventorProjectWorkspace(projectFilePath);
                }
            }

            if (!string.IsNullOrEmpty(projectWorkspacePath))
            {
                string factoryAssetsPath = Path.Combine(projectWorkspacePath, "Factory Assets");

                if (!Directory.Exists(factoryAssetsPath))
                {
                    Directory.CreateDirectory(factoryAssetsPath);
                }

                return factoryAssetsPath;
            }

            return null;
        }

        /// <summary>
        /// Judge whether the source model need upate to latest version
        /// </summary>
        /// <param name="sourceInstance">The source model</param>
        /// <param name="targetInstance">The target model</param>
        /// <returns>Return true if the source model need update to latest version</returns>
        public static bool NeedToUpdateToLatestVersion(FactoryAssetInstanceModel sourceInstance, FactoryAssetInstanceModel targetInstance)
        {
            // If the source model version is specified and not equal to the target version, update the old version to the source version
            if (!string.IsNullOrEmpty(sourceInstance.Recipe.Version) && sourceInstance.Recipe.Version != targetInstance.Recipe.Version)
            {
                // The family is looked up by asset id, and the answer is true only when its
                // version on disk equals the source version. Example: target 3, source 4 and disk
                // 4 give true; disk 5 gives false, as does an unknown family.
                Guid assetId = new Guid(sourceInstance.Recipe.AssetID);
                Family family = Core.Main.FactoryCore.AssetDataService.SearchResult(assetId);

                if (null == family)
                    return false;

                return family.VersionOnDisk == sourceInstance.Recipe.Version;
            }

            return false;
        }

        /// <summary>
        /// Add a list of asset block instances into group
        /// </summary>
        /// <param name="database">The current database</param>
        /// <param name="transaction">The open transaction</param>
        /// <param name="instances">Asset instances with the same index as blockRefIds</param>
        /// <returns></returns>
        public static IList<ObjectId> AddAssetInstances(Database database, Transaction transaction, IList<FactoryAssetInstanceModel> instances)
        {
            // Places new asset references in model space for the models whose family is known, in
            // the caller's transaction. Only the ids that were placed are returned, so the result
            // is not index-aligned with instances. The models are changed in place: parameter
            // lists, InstanceName, BoundingBox and NativeObject may be set.
            if (null == database)
                throw new ArgumentException("Invalid parameter", "database");

            if (null == transaction)
                throw new ArgumentException("Invalid parameter", "transaction");

            if (0 == instances.Count)
                return new List<ObjectId>();

            List<ObjectId> result = new List<ObjectId>();
            List<AssetInstanceServiceOptions> options = new List<AssetInstanceServiceOptions>();
            List<AssetInstanceContext> assetInstanceContexts = new List<AssetInstanceContext>();
            List<FactoryAssetInstanceModel> newAssetInstances = new List<FactoryAssetInstanceModel>();
            foreach (FactoryAssetInstanceModel instance in instances)
            {
                Family family = Core.Main.FactoryCore.AssetDataService.SearchResult(Guid.Parse(instance.Recipe.AssetID));
                if (null == family)
                {
                    continue;
                }

                // The parameter lists are filled from the family before the dictionary is built,
                // so every family key parameter goes into the request.
                BuildInstanceParameterList(instance, family);

                if (string.IsNullOrWhiteSpace(instance.InstanceName))
                {
                    instance.InstanceName = family.Name;
                }

                Dictionary<string, string> parameters = new Dictionary<string, string>();
                foreach (var parameter in instance.KeyParameterList)
                {
                    parameters.Add(parameter.Name, parameter.Value);
                }

                AssetInstanceContext context = BuildAssetInstanceContext(family, parameters, instance.NPLS_Model);
                assetInstanceContexts.Add(context);

                AssetInstanceServiceOptions oneOption = new AssetInstanceServiceOptions(instance.EntityId,
                     new Guid(instance.Recipe.AssetID), new ReadOnlyDictionary<string, string>(parameters), instance.InstanceProperties, FactoryApiWellKnownFormats.DWGFormat,
                     GetAssetInstanceFileFolder(), instance.NPLS_Model);

                options.Add(oneOption);
                newAssetInstances.Add(instance);
            }

            // All queued models are requested in one call. A null or empty answer returns the
            // empty result, with nothing placed.
            IDictionary<string, IRepresentationInstance> representationInstances = Library.GetAssetInstances(options.ToList());
            if (null == representationInstances || representationInstances.Count == 0)
            {
                return result;
            }

            int idIndex = 0;
            // Results are paired with models by position through idIndex, not by key, so the
            // returned dictionary is taken to list its entries in request order. newAssetInstances
            // and assetInstanceContexts hold only the queued models, which keeps the three in
            // step.
            foreach (var representation in representationInstances)
            {
                IRepresentationInstance representationInstance = representation.Value;
                FactoryAssetInstanceModel instance = newAssetInstances[idIndex];
                AssetInstanceContext context = assetInstanceContexts[idIndex];
                ++idIndex;

                IRepresentationContentPiece contentPiece = representationInstance.RootContentPiece;
                if (null != contentPiece)
                {
                    string blockName = ComposeForBlockName(context);
                    ObjectId blockId = GetBlockDefFromFile(database, contentPiece.AbsolutePath, blockName, context, transaction);
                    if (!blockId.IsNull)
                    {
                        if (instance.BoundingBox.IsEmpty)
                        {
                            // When the model's bounding box is empty, it is taken from the
                            // definition, so the bounding box stored with the asset data below
                            // comes from the definition.
                            instance.BoundingBox = DwgAssetIdentifier.GetAssetBlockBoundingBoxRect(blockId, transaction);
                        }

                        // The reference is created at the origin and appended first, because
                        // SetBlockScale and SetBlockTransform open it by id. The normalized
                        // position is then applied after the UnitFactor scale, starting from the
                        // origin.
                        BlockReference blkRef = new BlockReference(new Point3d(), blockId);

                        // NativeObject is set to the new reference's id; UpdateAssetInstances
                        // later finds the reference through it.
                        instance.NativeObject = AddBlockReference(database, blkRef, transaction);

                        ObjectId assetLayerId = ObjectId.Null;
                        if (!string.IsNullOrEmpty(instance.LayerName))
                        {
                            assetLayerId = LayerUtilities.GetOrCreateLayerByName(database, instance.LayerName);
                        }

                        if (!assetLayerId.IsNull)
                        {
                            blkRef.LayerId = assetLayerId;
                        }

                        // SetBlockScale, SetBlockTransform and SetAnnotations each start and
                        // commit their own transaction nested in the caller's. Their changes
                        // become permanent only when the caller's transaction commits.
                        SetBlockScale(database, blkRef.Id);

                        Matrix3d matrix = AssetUtils.ConvertMatrix3DToMatrix3d(database, instance.NormalizedPosition);
                        SetBlockTransform(blkRef.Id, matrix);

                        UpdateDescriptorAttributeReferences(transaction, blkRef);

                        var assetTagText = instance.InstanceProperties.AssetTag;
                        var assetTagExtText = instance.InstanceProperties.AssetTagExt;
                        SetAnnotations(blkRef.Id, assetTagText, assetTagExtText);

                        string strKeyParameter = SerializableUtil.SerializeToString(instance.KeyParameterList);
                        string strInstanceParameter = (null != instance.NonKeyParameterList) ?
                            SerializableUtil.SerializeToString(instance.NonKeyParameterList) : string.Empty;

                        // The family is looked up again. If it cannot be found now, the reference
                        // stays in the drawing but gets no asset data and is left out of the
                        // result.
                        Family family = Core.Main.FactoryCore.AssetDataService.SearchResult(Guid.Parse(instance.Recipe.AssetID));
                        if (null != family)
                        {
                            // Instance properties start from a fresh model, merged first with the
                            // family's properties and then with the model's own, so the model's
                            // values are merged last.
                            FactoryAssetInstancePropertyModel instanceProperties = FactoryAssetInstancePropertyModel.Create();
                            instanceProperties.Merge(family.InstanceProperties);

                            if (null != instance.InstanceProperties)
                            {
                                instanceProperties.Merge(instance.InstanceProperties);
                            }

                            string assetInstanceProperties = instanceProperties.SaveToString();
                            string assetDataBoundingBox = SerializableUtil.SerializeToString(instance.BoundingBox);
                            string assetDataPivot = SerializableUtil.SerializeToString(instance.Pivot);

                            // This overload of SetAssetInstanceInfo takes strings that are already
                            // serialized, with an empty string when there are no non-key
                            // parameters.
                            DwgAssetIdentifier.SetAssetInstanceInfo(blkRef.Id, transaction, family.Name, instance.InstanceName,
                                instance.EntityId, family.Version, strKeyParameter, assetInstanceProperties,
                                strInstanceParameter, assetDataBoundingBox, assetDataPivot);

                            if (null != instance.NPLS_Model)
                            {
                                string strNPLSModel = SerializableUtil.SerializeToString(instance.NPLS_Model);
                                DwgAssetIdentifier.SetAssetInstanceNPLSInfo(blkRef.Id, transaction, strNPLSModel);
                            }

                            result.Add(blkRef.ObjectId);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Complete the key and non-key parameter lists of the instance with the parameters of its family.
        /// </summary>
        /// <param name="instance">The asset instance</param>
        /// <param name="family">The family of the asset instance</param>
        private static void BuildInstanceParameterList(FactoryAssetInstanceModel instance, Family family)
        {
            // Adds to the model each family parameter it does not yet hold by name: key parameters
            // go to KeyParameterList and the rest to NonKeyParameterList, and either list is
            // created when null. Existing entries keep their values. When the family has no
            // parameter collection nothing changes, not even null lists. Example: family keys
            // Width and Height, with the model holding Width=5, leave Width=5 and add Height with
            // the family value.
            Collection<InventorParameter> familyParameters = family.FamilyParameters;
            if (null == familyParameters)
                return;

            instance.KeyParameterList = instance.KeyParameterList ?? new List<AssetKeyParameter>();
            instance.NonKeyParameterList = instance.NonKeyParameterList ?? new List<AssetKeyParameter>();

            foreach (InventorParameter familyParam in family.FamilyParameters.Where(p => p.IsKey))
            {
                if (null == instance.KeyParameterList.FirstOrDefault(p => p.Name == familyParam.ParameterName))
                {
                    instance.KeyParameterList.Add(FamilyParameterToInstanceParameter(familyParam));
                }
            }

            foreach (InventorParameter familyParam in family.FamilyParameters.Where(p => !p.IsKey))
            {
                if (null == instance.NonKeyParameterList.FirstOrDefault(p => p.Name == familyParam.ParameterName))
                {
                    instance.NonKeyParameterList.Add(FamilyParameterToInstanceParameter(familyParam));
                }
            }
        }

        /// <summary>
        /// Convert a family parameter into an instance parameter.
        /// </summary>
        /// <param name="familyParam">The family parameter</param>
        /// <returns>The instance parameter</returns>
        internal static AssetKeyParameter FamilyParameterToInstanceParameter(InventorParameter familyParam)
        {
            // The type text is matched exactly: Boolean and Text keep their types, and any other
            // text, including the same word in another case, becomes Number. Null tips and group
            // names become empty strings. The value list is copied into a new list, so a null list
            // throws ArgumentNullException.
            PropertyDataType dataType;
            if (familyParam.ParameterType == "Boolean")
            {
                dataType = PropertyDataType.Boolean;
            }
            else if (familyParam.ParameterType == "Text")
            {
                dataType = PropertyDataType.Text;
            }
            else
            {
                dataType = PropertyDataType.Number;
            }

            return new AssetKeyParameter()
            {
                Name = familyParam.ParameterName,
                Value = familyParam.ParameterValue,
                FactoryName = familyParam.FactoryName,
                ParameterTips = string.IsNullOrEmpty(familyParam.ParameterTips) ? string.Empty : familyParam.ParameterTips,
                GroupName = string.IsNullOrEmpty(familyParam.GroupName) ? string.Empty : familyParam.GroupName,
                Type = dataType,
                Values = new List<string>(familyParam.ParameterValueList),
                UnitsType = familyParam.ParameterUnitsType,
                Expression = familyParam.ParameterExpression,
                AllowCustomValue = familyParam.AllowCustomValue
            };
        }

        /// <summary>
        /// Update the normalized position to block reference
        /// </summary>
        /// <param name="transaction">The open transaction</param>
        /// <param name="sourceInstances">asset instance models</param>
        /// <param name="targetInstances">target instances to be saved to</param>
        /// <returns></returns> 
        public static bool UpdateAssetInstances(Transaction transaction, IList<FactoryAssetInstanceModel> sourceInstances, IList<FactoryAssetInstanceModel> targetInstances)
        {
            // Applies changed models (sourceInstances) to placed references described by
            // targetInstances, matched by index, in the caller's transaction. Pass one resets each
            // changed reference's transform and collects those that need a new definition, and
            // ReplaceAssetInstances swaps those in one batch. Pass two then updates layer, tag
            // texts, stored asset data and NPLS data for every reset reference and applies the
            // source's normalized position. Pairs that compare equal, or whose target has no
            // native object, are not touched. The method always returns true.
            if (null == transaction)
                throw new ArgumentException("Invalid parameter", "transaction");

            if (sourceInstances.Count != targetInstances.Count)
                throw new InvalidOperationException("The number of target instances doesn't match the number of source instances.");

            List<ObjectId> assetToBeReplacedBlockRefIds = new List<ObjectId>();
            List<ObjectId> blockRefIds = new List<ObjectId>();
            List<FactoryAssetInstanceModel> instancesToBeReplaced = new List<FactoryAssetInstanceModel>();
            for (int i = 0; i < targetInstances.Count; i++)
            {
                FactoryAssetInstanceModel targetInstance = targetInstances[i];
                FactoryAssetInstanceModel sourceInstance = sourceInstances[i];
                if (!targetInstance.EqualsByDeepComparison(sourceInstance) && null != targetInstance.NativeObject)
                {
                    ObjectId blockRefId = (ObjectId)targetInstance.NativeObject;
                    BlockReference blkRef = (BlockReference)transaction.GetObject(blockRefId, OpenMode.ForWrite, false);

                    //4.1 reset the position and rotation of the block before the new transform is applied
                    assetToBeReplacedBlockRefIds.Add(blockRefId);

                    // With the scale set to 1, BlockTransform holds only rotation and translation.
                    // Applying its inverse therefore brings the reference back to the origin with
                    // no rotation, and the saved scale is then put back. Pass two applies the
                    // source's normalized position from this state.
                    Scale3d savedScaleBeingReplaced = blkRef.ScaleFactors;
                    blkRef.ScaleFactors = new Scale3d(1);
                    blkRef.TransformBy(blkRef.BlockTransform.Inverse());
                    blkRef.ScaleFactors = savedScaleBeingReplaced;

                    //4.2 replace this asset instance since version is different or guid are different or parameters are different
                    if (targetInstance.Recipe.AssetID != sourceInstance.Recipe.AssetID// family id is different
                        || false == targetInstance.EqualKeyParameterList(sourceInstance)
                        || sourceInstance.NPLS_Model != null || targetInstance.NPLS_Model != null
                        || NeedToUpdateToLatestVersion(sourceInstance, targetInstance))//the version is updated to another later version
                    {
                        // A new definition is needed when the family differs, the key parameters
                        // differ, either side has an NPLS model, or NeedToUpdateToLatestVersion
                        // says so. Other differences, such as position, layer or tags, are handled
                        // in pass two without a replacement.
                        blockRefIds.Add(blockRefId);
                        instancesToBeReplaced.Add(sourceInstance);
                    }
                }
            }

            // Ids and models are passed index-aligned. With nothing to replace,
            // ReplaceAssetInstances returns an empty list at once.
            IList<ObjectId> replaceResult = ReplaceAssetInstances(blockRefIds, transaction, instancesToBeReplaced);

            for (int i = 0; i < targetInstances.Count; i++)
            {
                FactoryAssetInstanceModel targetInstance = targetInstances[i];

                if (null != targetInstance.NativeObject)
                {
                    ObjectId blockRefId = (ObjectId)targetInstance.NativeObject;

                    // 5. update transform for replaed instances and update missing signature info for non-replaced instances
                    if (assetToBeReplacedBlockRefIds.Contains(blockRefId))
                    {
                        // The id is mapped by position through the replacement result. References
                        // that were reset but not replaced keep their id.
                        blockRefId = TryToGetReplaceBlockRefId(blockRefIds, replaceResult, blockRefId);

                        BlockReference targetBlkRef = (BlockReference)transaction.GetObject(blockRefId, OpenMode.ForWrite, false);

                        string instanceName;
                        string containerId;
                        string entityId;
                        string version;
                        string parameterValues;
                        string instanceProperties;
                        string instanceParameterValues;
                        string boundingBoxJson;
                        string pivotJson;

                        // Name, container id, version and parameter strings are read back from the
                        // reference and written again unchanged. Only the entity id, instance
                        // properties, bounding box and pivot come from the source model.
                        DwgAssetIdentifier.GetAssetInstanceInfo(blockRefId, transaction, out instanceName, out containerId,
                                                               out entityId, out version, out parameterValues, out instanceProperties, out instanceParameterValues, out boundingBoxJson, out pivotJson);

                        var sourceInstance = sourceInstances[i];

                        // 5.1 update layer for all the target instances
                        if (false == targetInstance.LayerName.Equals(sourceInstance.LayerName))
                        {
                            // An empty source layer name leaves the layer as it is; a named layer
                            // is created when it is missing.
                            ObjectId layerId = ObjectId.Null;
                            if (!string.IsNullOrEmpty(sourceInstance.LayerName))
                            {
                                layerId = LayerUtilities.GetOrCreateLayerByName(blockRefId.Database, sourceInstance.LayerName);
                            }

                            if (!layerId.IsNull)
                            {
                                targetBlkRef.LayerId = layerId;
                            }
                        }

                        // Tag texts go through UpdateAssetTagAttributeReference, which runs its
                        // own nested transaction. With no source properties, an empty string is
                        // stored and the tags are left alone.
                        string instancePropertiesSerialized = (null != sourceInstance.InstanceProperties) ? sourceInstance.InstanceProperties.SaveToString() : "";
                        if (null != sourceInstance.InstanceProperties)
                            AssetUtils.UpdateAssetTagAttributeReference(blockRefId.Database, blockRefId, sourceInstance.InstanceProperties.AssetTag, sourceInstance.InstanceProperties.AssetTagExt);

                        string assetDataBoundingBox = SerializableUtil.SerializeToString(sourceInstance.BoundingBox);
                        string assetDataPivot = SerializableUtil.SerializeToString(sourceInstance.Pivot);
                        DwgAssetIdentifier.SetAssetInstanceInfo(blockRefId, transaction, instanceName, containerId,
                           sourceInstance.EntityId, version, parameterValues, instancePropertiesSerialized, instanceParameterValues, assetDataBoundingBox, assetDataPivot);

                        //nothing changed if both are null
                        if (targetInstance.NPLS_Model != sourceInstance.NPLS_Model)
                        {
                            //one is not null
                            if (null != sourceInstance.NPLS_Model)
                            {
                                // A new or changed source NPLS model is stored. When only the
                                // target had one, the stored NPLS data is removed.
                                string assetNPLSModel = SerializableUtil.SerializeToString(sourceInstance.NPLS_Model);
                                DwgAssetIdentifier.SetAssetInstanceNPLSInfo(blockRefId, transaction, assetNPLSModel);
                            }
                            else
                            {
                                DwgAssetIdentifier.RemoveAssetDataNPLSInfo(blockRefId, transaction);
                            }
                        }


                        // The source's normalized position is applied last, onto the reset state
                        // from pass one, so the final placement is that position combined with the
                        // kept scale.
                        Matrix3d matrix = AssetUtils.ConvertMatrix3DToMatrix3d(blockRefId.Database, sourceInstance.NormalizedPosition);
                        targetBlkRef.TransformBy(matrix);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// If the objec6t id is in the replacement list, replace it.
        /// </summary>
        /// <param name="assetToBeReplacedBlockRefIds"></param>
        /// <param name="blockRefIds"></param>
        /// <param name="blockRefId"></param>
        /// <returns></returns>
        private static ObjectId TryToGetReplaceBlockRefId(List<ObjectId> assetToBeReplacedBlockRefIds, IList<ObjectId> blockRefIds, ObjectId blockRefId)
        {
            // The two lists are matched by index. If the replaced list came back shorter
            // (ReplaceAssetInstances returns early),
            // an index past its end keeps the original id instead of throwing.
            if (blockRefIds.Count > 0 && assetToBeReplacedBlockRefIds.Contains(blockRefId) && assetToBeReplacedBlockRefIds.IndexOf(blockRefId) < blockRefIds.Count)
            {
                // Example: replaced ids [A, B] with results [A2, B2] map B to B2; an id that is
                // not in the replaced list comes back unchanged.
                blockRefId = blockRefIds[assetToBeReplacedBlockRefIds.IndexOf(blockRefId)];
            }
            return blockRefId;
        }

        /// <summary>
        /// Add the sublayout instatnce into database.
        /// </summary>
        /// <param name="database">The current database</param>
        /// <param name="transaction">The transaction</param>
        /// <param name="instance">The instance to be added</param>
        /// <param name="sublayoutPathname">The pathname o the subleyout file </param>
        /// <param name="newEntitisAfterLoadMissing">The id list of the new entities</param>
        /// <returns>Return the ObjectId of the added instance.</returns>
        public static ObjectId AddSublayoutInstance(Database database, Transaction transaction, Core.Data.FactoryDataModel.FactorySublayoutInstanceModel instance, 
            string sublayoutPathname, Collection<FactorySublayoutInstanceModel> newEntitisAfterLoadMissing)
        {
            // Attaches a sublayout DWG as an external reference and places one reference to it in
            // model space, in the caller's transaction. The path is stored relative to the host
            // drawing's folder. The xref name is that path with commas replaced by underscores, so
            // ..\sub,a.dwg becomes ..\sub_a.dwg. If an xref of that name existed but its file was
            // missing, it is reloaded. When the reloaded drawing already holds a sublayout with
            // the same EntityId, that sublayout's id is returned and no new reference is added.
            if (null == database)
                throw new ArgumentNullException("database");

            if (null == transaction)
                throw new ArgumentNullException("transaction");

            if (null == instance)
                throw new ArgumentNullException("instance");

            if (string.IsNullOrEmpty(sublayoutPathname))
                throw new ArgumentNullException("sublayoutPathname");

            // A missing file throws FileNotFoundException before anything is attached.
            if (!File.Exists(sublayoutPathname))
                throw new FileNotFoundException(string.Empty, sublayoutPathname);

            sublayoutPathname = PathUtilities.GetRelativePath(Path.GetDirectoryName(database.Filename), sublayoutPathname, true);
            string subLayoutXrefName = sublayoutPathname.Replace(',', '_');

            bool isExistedButMissing = IsXrefExistButMissing(database, subLayoutXrefName);

            ObjectId xrefObjectId = database.AttachXref(sublayoutPathname, subLayoutXrefName);

            //The Missing Image Type XRef should be reloaded since AcDbDatabase::AttachedXref() will
            //directly return the MissingImage XRef
            if (isExistedButMissing == true)
            {
                database.ReloadXrefs(new ObjectIdCollection(new ObjectId[] { xrefObjectId }));
                // newEntitisAfterLoadMissing is rebuilt from scratch with every sublayout instance
                // found after the reload, so the caller gets the full current set, not only the
                // new ones.
                newEntitisAfterLoadMissing.Clear();

                FactorySublayoutInstanceModel existingSubLayoutInstance = null;

                var subLayoutInstances = SublayoutInstanceHandler.GetSubLayoutInstances(database);
                foreach (var subLayoutInstance in subLayoutInstances)
                {
                    newEntitisAfterLoadMissing.Add(subLayoutInstance);
                    if (subLayoutInstance.EntityId == instance.EntityId)
                    {
                        existingSubLayoutInstance = subLayoutInstance;
                    }
                }

                if (null != existingSubLayoutInstance)
                    return (ObjectId)existingSubLayoutInstance.NativeObject;
            }

            // The reference is created at the origin, scaled by UnitFactor and put on the model's
            // layer before the normalized position moves it, so the transform acts on the scaled
            // reference at the origin.
            BlockReference blkRef = new BlockReference(new Point3d(), xrefObjectId);
            blkRef.ScaleFactors = new Scale3d(blkRef.UnitFactor);

            ObjectId assetLayerId = ObjectId.Null;
            if (!string.IsNullOrEmpty(instance.LayerName))
            {
                assetLayerId = LayerUtilities.GetOrCreateLayerByName(database, instance.LayerName);
            }

            if (!assetLayerId.IsNull)
            {
                blkRef.LayerId = assetLayerId;
            }

            Matrix3d matrix = AssetUtils.ConvertMatrix3DToMatrix3d(database, instance.NormalizedPosition);
            blkRef.TransformBy(matrix);

            BlockTable blockTable = (BlockTable)transaction.GetObject(database.BlockTableId, OpenMode.ForRead, false);
            // Model space is looked up through the block table and opened for write so the
            // reference can be appended.
            BlockTableRecord blockTableRecord = (BlockTableRecord)transaction.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite, false);

            blockTableRecord.AppendEntity(blkRef);
            transaction.AddNewlyCreatedDBObject(blkRef, true);
            // The sublayout's entity id and name are written onto the reference after it is
            // appended, because SetFactorySublayoutInfo works from its id.
            SubLayoutUtils.SetFactorySublayoutInfo(blkRef.Id, transaction, instance.EntityId, instance.InstanceName);

            return blkRef.ObjectId;
        }

        /// <summary>
        /// Searches the host drawing's xref graph for a node named like xrefName without its folder
        /// and extension, ignoring case; ..\sub_a.dwg searches for sub_a. The first matching node
        /// decides, giving true only if its status is FileNotFound. An empty name or no match gives
        /// false.
        /// </summary>
        private static bool IsXrefExistButMissing(Database database, string xrefName)
        {
            if (string.IsNullOrEmpty(xrefName))
                return false;

            string searchName = Path.GetFileNameWithoutExtension(xrefName);

            XrefGraph xg = database.GetHostDwgXrefGraph(true);

            for (int i = 0; i < xg.NumNodes; ++i)
            {
                XrefGraphNode pXrefGraphNode = xg.GetXrefNode(i);
                if (String.Compare(pXrefGraphNode.Name, searchName, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    if (pXrefGraphNode.XrefStatus == XrefStatus.FileNotFound)
                        return true;

                    return false;
                }
            }

            return false;
        }

        /// <summary>
        /// Update the normalized psotion of target block reference with the position
        /// </summary>
        /// <param name="transaction">The transaction</param>
        /// <param name="sourceInstance">The source instance</param>
        /// <param name="targetInstance">The target instance</param>
        /// <returns>Return true if the update procedure succeed.</returns>
        public static bool UpdateSublayoutInstance(Transaction transaction, FactorySublayoutInstanceModel sourceInstance, FactorySublayoutInstanceModel targetInstance)
        {
            // Moves an existing sublayout reference to the source model's normalized position, in
            // the caller's transaction. The current placement is undone using scale 1 and the
            // inverse of BlockTransform, and the scale is restored. The layer changes when the
            // names differ and the source name is not empty. Then the new transform is applied.
            // The method returns false only when the target has no native object; null arguments
            // throw ArgumentException.
            if (null == transaction)
                throw new ArgumentException("Invalid parameter", "transaction");

            if (null == sourceInstance)
                throw new ArgumentException("Invalid parameter", "sourceInstance");

            if (null == targetInstance)
                throw new ArgumentException("Invalid parameter", "targetInstance");

            if (null == targetInstance.NativeObject)
            {
                return false;
            }

            ObjectId blockRefId = (ObjectId)targetInstance.NativeObject;
            BlockReference blkRef = transaction.GetObject(blockRefId, OpenMode.ForWrite, false) as BlockReference;

            Scale3d savedScaleBeingReplaced = blkRef.ScaleFactors;
            blkRef.ScaleFactors = new Scale3d(1);
            blkRef.TransformBy(blkRef.BlockTransform.Inverse());
            blkRef.ScaleFactors = savedScaleBeingReplaced;

            // 5.1 update layer for all the sublayout instances
            if (targetInstance.LayerName != sourceInstance.LayerName)
            {
                ObjectId layerId = ObjectId.Null;
                if (!string.IsNullOrEmpty(sourceInstance.LayerName))
                {
                    layerId = LayerUtilities.GetOrCreateLayerByName(blkRef.Id.Database, sourceInstance.LayerName);
                }

                if (!layerId.IsNull)
                {
                    blkRef.LayerId = layerId;
                }
            }
            Matrix3d matrix = AssetUtils.ConvertMatrix3DToMatrix3d(blkRef.Id.Database, sourceInstance.NormalizedPosition);
            blkRef.TransformBy(matrix);

            return true;
        }

        /// <summary>
        /// Change the FDM units to Database units
        /// </summary>
        /// <param name="database">The database to be changed to</param>
        /// <param name="FDMTransform">The transform to be changed to</param>
        /// <returns>The changed matrix.</returns>
        internal static Matrix3d ConvertMatrix3DToMatrix3d(Database database, Matrix3D FDMTransform)
        {
            // WPF Matrix3D keeps translation in OffsetX, OffsetY and OffsetZ of its fourth row for
            // row vectors, while AutoCAD's Matrix3d takes 16 row-major values with translation in
            // the fourth column. The 3x3 part is therefore transposed and the offsets move to the
            // last column. Offsets are divided by the database's units factor, so an OffsetX of
            // 1000 with a factor of 10 becomes 100; rotation and scale terms are not converted.
            // M14, M24 and M34 fill the bottom row.
            double scaleFactor = DatabaseUtilities.GetUnitsConversionFactor(database);

            return new Matrix3d(new double[]
            {
                FDMTransform.M11, FDMTransform.M21, FDMTransform.M31, FDMTransform.OffsetX / scaleFactor,
                FDMTransform.M12, FDMTransform.M22, FDMTransform.M32, FDMTransform.OffsetY / scaleFactor,
                FDMTransform.M13, FDMTransform.M23, FDMTransform.M33, FDMTransform.OffsetZ / scaleFactor,
                FDMTransform.M14, FDMTransform.M24, FDMTransform.M34, FDMTransform.M44
            });
        }

        /// <summary>
        /// Read all custom properties from a block reference and remove the attribute reference from block reference if needed
        /// </summary>
        /// <param name="blockRefId">The block reference Id</param>
        /// <param name="categoryName">category name for the assigned custom properties</param>
        /// <param name="deleteAttribute">Whether a Asset Factory related attribute should be deleted</param>
        /// <returns>Return all the custom properties</returns>
        public static IEnumerable<CustomProperty> GetCustomPropertiesFromBlockReference(ObjectId blockRefId, string categoryName, bool deleteAttribute)
        {
            // Turns each attribute reference on a block reference into a text custom property in
            // categoryName, named by its tag, in its own committed transaction. A reference
            // without attributes gives an empty list. With deleteAttribute, the reference is
            // upgraded to write, each attribute is erased after it has been read, and the
            // reference is then downgraded. Collection entries that do not open as
            // AttributeReference are skipped.
            List<CustomProperty> customProps = new List<CustomProperty>();

            using (Transaction transaction = blockRefId.Database.TransactionManager.StartTransaction())
            {
                BlockReference blkRef = (BlockReference)transaction.GetObject(blockRefId, OpenMode.ForRead);
                if (blkRef.AttributeCollection.Count > 0)
                {
                    OpenMode openMode = deleteAttribute ? OpenMode.ForWrite : OpenMode.ForRead;

                    if (deleteAttribute)
                    {
                        blkRef.UpgradeOpen();
                    }

                    foreach (ObjectId id in blkRef.AttributeCollection)
                    {
                        AttributeReference attrRef = transaction.GetObject(id, openMode) as AttributeReference;
                        if (attrRef != null)
                        {
                            CustomProperty customProp = new CustomProperty()
                            {
                                Name = attrRef.Tag,
                                Value = attrRef.GetAttributeValue(),
                                Type = CustomDataType.Text,
                                Category = categoryName
                            };

                            customProps.Add(customProp);

                            if (deleteAttribute)
                            {
                                attrRef.Erase();
                            }
                        }
                    }

                    if (deleteAttribute)
                    {
                        blkRef.DowngradeOpen();
                    }
                }

                transaction.Commit();
            }

            return customProps;
        }

        /// <summary>
        /// Get the custom properties from the block definition
        /// </summary>
        /// <param name="blockId">The block definition id</param>
        /// <param name="categoryName">The category name</param>
        /// <returns>Return a list contains all the custom properties</returns>
        public static IEnumerable<CustomProperty> GetCustomPropertiesFromBlockAttributes(ObjectId blockId, string categoryName)
        {
            // Collects the non-annotation attribute definitions of a block definition as text
            // custom properties, renaming some tags along the way. A tag with the custom prefix
            // gives a property named without the prefix. A tag with neither the custom nor the
            // general factory prefix keeps its text as the property name, and the definition's tag
            // is renamed to the custom prefix plus the old tag. Any other factory-prefixed tag
            // gives no property. When names repeat, the first property wins. The renames are
            // committed with the OpenCloseTransaction.
            List<CustomProperty> customProps = new List<CustomProperty>();

            using (OpenCloseTransaction tra = blockId.Database.TransactionManager.StartOpenCloseTransaction())
            {
                BlockTableRecord blkDef = (BlockTableRecord)tra.GetObject(blockId, OpenMode.ForRead);
                foreach (ObjectId id in blkDef)
                {
                    AttributeDefinition attrDef = tra.GetObject(id, OpenMode.ForRead) as AttributeDefinition;

                    if (null != attrDef)
                    {
                        if (!AnnotationUtils.IsAnnotationAttribute(attrDef))
                        {
                            string value = attrDef.TextString;
                            // Multi-line definitions use the Text of the MText object, which is
                            // its plain text, instead of TextString.
                            if (attrDef.IsMTextAttributeDefinition && attrDef.MTextAttributeDefinition != null)
                            {
                                value = attrDef.MTextAttributeDefinition.Text;
                            }

                            string newPropertyName = string.Empty;

                            if (attrDef.Tag.StartsWith(AutoCADFactoryDataModelUtility.FACTORY_ATTRIBUTE_TAG_CUSTOM, StringComparison.OrdinalIgnoreCase))
                            {
                                // Keep the prefixed tag unchanged, only the property name drops the prefix.
                                newPropertyName = attrDef.Tag.Remove(0, AutoCADFactoryDataModelUtility.FACTORY_ATTRIBUTE_TAG_CUSTOM.Length);
                            }
                            else if (!attrDef.Tag.StartsWith(AutoCADFactoryDataModelUtility.FACTORY_ATTRIBUTE_TAG_PREFIX, StringComparison.OrdinalIgnoreCase))
                            {
                                newPropertyName = attrDef.Tag;
                                attrDef.UpgradeOpen();
                                attrDef.Tag = AutoCADFactoryDataModelUtility.FACTORY_ATTRIBUTE_TAG_CUSTOM + attrDef.Tag;
                                attrDef.DowngradeOpen();
                            }

                            // Blank names are never added, and DisplayInCAD follows whether the
                            // attribute definition is visible.
                            if (!string.IsNullOrWhiteSpace(newPropertyName)
                                && customProps.FirstOrDefault(p => p.Name == newPropertyName) == null)
                            {
                                CustomProperty customProp = new CustomProperty()
                                {
                                    Name = newPropertyName,
                                    Value = value,
                                    Type = CustomDataType.Text,
                                    Category = categoryName,
                                    DisplayInCAD = attrDef.Visible
                                };

                                customProps.Add(customProp);
                            }
                        }
                    }
                }

                tra.Commit();
            }

            return customProps;
        }
    }
}
