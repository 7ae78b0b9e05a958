/*
 * Maps model-space block references to attached external drawings onto DWGUnderlayEntity objects
 * and back, serving the add, delete, get-all, get and update hooks of the handler base. Reading
 * walks model space, keeps the references IsDWGUnderlay accepts and builds entities through
 * CreateDWGUnderlayEntity. Positions and crop corners are multiplied by the database's units
 * conversion factor on the way out and divided by it through UpdateDWGUnderlay and UpdateCropping
 * on the way in. Each reference carries its model entity id as XData, so later reads pair it with
 * the same entity. Entities with no native object are kept through StoreEntities,
 * GetStoredEntities and RemoveStoredEntity instead of as references.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Media.Media3D;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.DatabaseServices.Filters;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Factory.AutoCAD.Core.Utilities;
using Autodesk.Factory.AutoCAD.DatabaseServices;
using Autodesk.Factory.Common.Dwg;
using Autodesk.Factory.Core.Data.Exceptions;
using Autodesk.Factory.Core.Data.FactoryDataModel.Entities;
using Autodesk.Factory.Core.Misc;
using Autodesk.Factory.DwgUtils;

namespace Autodesk.Factory.AutoCAD.Core.DataModel
{
    /// <summary>
    /// Handler for dwg underlay entities.
    /// </summary>
    public class DWGUnderlayHandler : AutoCADEntityHandlerBase<DWGUnderlayEntity>
    {
        /// <summary>
        /// XData application name under which the model entity id, and a handle read back beside
        /// it, are kept on each reference.
        /// </summary>
        private const string factApplicationName = "FACT_ACAD_DWG_UNDERLAY";
        /// <summary>
        /// A reference with XData under this application is treated as a 3D layout reference and
        /// never reported as an underlay.
        /// </summary>
        private const string rep3dAppName = "FACT_3D_LAYOUT_REP";
        /// <summary>
        /// Key in a reference's extension dictionary for the sub-dictionary that holds its clip
        /// filter.
        /// </summary>
        private const string filterDictName = "ACAD_FILTER";
        /// <summary>
        /// Entry inside the filter sub-dictionary that holds the SpatialFilter defining the crop
        /// rectangle.
        /// </summary>
        private const string spatialName = "SPATIAL";

        /// <summary>
        /// Add given entities to the document.
        /// </summary>
        /// <param name="nativeDocument">The document to add entities to.</param>
        /// <param name="entitiesToAdd">The FACT entities to add to the document.</param>
        /// <returns>
        /// List of added FACT entities.
        /// </returns>
        protected override IList<DWGUnderlayEntity> AddEntitiesMethod(object nativeDocument, IList<DWGUnderlayEntity> entitiesToAdd)
        {
            Database database = nativeDocument as Database;
            if (database == null)
            {
                throw new FactoryDataModelException("DWGUnderlayHandler.AddEntitiesMethod() - not an AutoCAD database.");
            }
            
            // Drawing coordinates are multiplied by this factor to give model values, and model
            // values are divided by it on write; with a factor of 2, a crop corner at X 5 in the
            // drawing is reported as 10.
            double conversionFactor = database.GetUnitsConversionFactor();


            List<DWGUnderlayEntity> addedEntities = new List<DWGUnderlayEntity>();

            // Underlays that were not added to AutoCAD. There is no support for adding a new underlay for now,
            // therefore these entities will be stored in the XData.
            var unaddedEntities = new List<DWGUnderlayEntity>();

            foreach (DWGUnderlayEntity entity in entitiesToAdd)
            {
                // An entity with an empty path, or a path to a file not on disk, is skipped
                // entirely: it is neither added to the drawing nor stored.
                if (!String.IsNullOrEmpty(entity.FullPath) && File.Exists(entity.FullPath))
                {
                    // Reuses an external reference definition whose file resolves to the same
                    // relative path, or attaches the file as a new one.
                    ObjectId xrefId = LocateXref(database, entity);
                    if (xrefId.IsNull)
                    {
                        // No support for adding a new underlay for now. Store it in the XData.
                        unaddedEntities.Add(entity);
                    }
                    else
                    {
                        // Each entity gets its own transaction, so entities committed earlier stay
                        // in the drawing if a later one throws.
                        using (Transaction transaction = database.TransactionManager.StartOpenCloseTransaction())
                        {
                            // The origin insertion point is only a starting value;
                            // UpdateDWGUnderlay replaces the transform and position before the
                            // reference is appended.
                            BlockReference blockReference = new BlockReference(new Point3d(), xrefId);
                            UpdateDWGUnderlay(database, blockReference, entity, conversionFactor, transaction);

                            BlockTable blockTable = (BlockTable) transaction.GetObject(database.BlockTableId, OpenMode.ForRead);
                            BlockTableRecord blockTableRecord = (BlockTableRecord) transaction.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite);
                            blockTableRecord.AppendEntity(blockReference);
                            transaction.AddNewlyCreatedDBObject(blockReference, true);

                            // Cropping runs after the reference is appended and registered,
                            // because AddCrop may create an extension dictionary on it, which
                            // needs the reference to already belong to the database.
                            UpdateCropping(blockReference, entity, conversionFactor, transaction);

                            // The model entity's id goes on the reference, so the next sync pairs them.
                            ObjectUtilities.SetFactoryData(transaction, blockReference, entity.EntityId, factApplicationName);
                            // The returned entity is read back from the new reference, so it
                            // carries the drawing's ObjectId as NativeObject and values after the
                            // units round trip.
                            addedEntities.Add(CreateDWGUnderlayEntity(blockReference, conversionFactor, transaction));

                            transaction.Commit();
                        }
                    }

                    // Entities collected so far go to StoreEntities, so GetAllEntitiesMethod can
                    // later return them through GetStoredEntities even though they have no
                    // reference in the drawing.
                    if (unaddedEntities.Count > 0)
                    {
                        StoreEntities(nativeDocument, unaddedEntities);
                    }
                }
            }

            // Only entities that became references are returned; stored ones and skipped ones are
            // not in this list.
            return addedEntities;
        }

        /// <summary>
        /// Delete the given entities from the given document.
        /// </summary>
        /// <param name="nativeDocument">The document to remove entities from.</param>
        /// <param name="entitiesToDelete">The entities to delete from the document.</param>
        protected override void DeleteEntitiesMethod(object nativeDocument, IList<DWGUnderlayEntity> entitiesToDelete)
        {
            Database database = nativeDocument as Database;
            if (database == null)
            {
                throw new FactoryDataModelException("DWGUnderlayHandler.DeleteEntitiesMethod() - not an AutoCAD database.");
            }

            // All deletions share one transaction, so an exception before the commit leaves every
            // reference in place.
            using (Transaction transaction = database.TransactionManager.StartOpenCloseTransaction())
            {
                foreach (DWGUnderlayEntity entity in entitiesToDelete)
                {
                    // A null native object marks an entity that lives only in stored data, so it
                    // is removed from there by id rather than from the drawing.
                    if (entity.NativeObject == null)
                    {
                        RemoveStoredEntity(nativeDocument, entity.EntityId);
                    }
                    else
                    {
                        // NativeObject holds the reference's ObjectId, as set by
                        // CreateDWGUnderlayEntity.
                        DBObject dbObject = transaction.GetObject((ObjectId)entity.NativeObject, OpenMode.ForWrite);
                        ObjectUtilities.DeleteDBObject(transaction, dbObject);
                    }
                }

                transaction.Commit();
            }
        }

        /// <summary>
        /// Find all the FACT entities in the given document.
        /// </summary>
        /// <param name="nativeDocument">The document to get entities from.</param>
        /// <returns>
        /// A list of all FACT entities from the document.
        /// </returns>
        protected override IList<DWGUnderlayEntity> GetAllEntitiesMethod(object nativeDocument)
        {
            Database database = nativeDocument as Database;
            if (database == null)
            {
                throw new FactoryDataModelException("DWGUnderlayHandler.GetAllEntitiesMethod - not an AutoCAD database.");
            }

            double conversionFactor = database.GetUnitsConversionFactor();

            List<DWGUnderlayEntity> fromDatabase = new List<DWGUnderlayEntity>();
            using (Transaction transaction = database.TransactionManager.StartOpenCloseTransaction())
            {
                // Only model space is scanned; references placed in paper-space layouts or nested
                // inside other blocks are not found.
                BlockTableRecord modelSpace = (BlockTableRecord) transaction.GetObject(((BlockTable) transaction.GetObject(database.BlockTableId, OpenMode.ForRead))[BlockTableRecord.ModelSpace], OpenMode.ForRead);
                foreach (ObjectId id in modelSpace)
                {
                    // The class is checked through the ObjectId, so entities other than block
                    // references are never opened.
                    if (id.ObjectClass == RXObject.GetClass(typeof(BlockReference)))
                    {
                        BlockReference blockReference = (BlockReference) transaction.GetObject(id, OpenMode.ForRead);
                        if (IsDWGUnderlay(blockReference, transaction))
                        {
                            fromDatabase.Add(CreateDWGUnderlayEntity(blockReference, conversionFactor, transaction));
                        }
                    }
                }

                transaction.Commit();
            }

            // Stored entities are appended after the drawing's ones and have a null NativeObject,
            // which DeleteEntitiesMethod and UpdateEntitiesMethod use to tell them apart.
            IList<DWGUnderlayEntity> fromXData = GetStoredEntities(nativeDocument);

            fromDatabase.AddRange(fromXData);
            return fromDatabase;
        }

        /// <summary>
        /// Get all AutoCAD entities corresponding to the given FACT entities.
        /// </summary>
        /// <param name="nativeEntities">The AutoCAD objects to convert to FACT entities.</param>
        /// <returns>
        /// A list of AutoCAD entities corresponding to the given FACT entities.
        /// </returns>
        protected override IList<DWGUnderlayEntity> GetEntitiesMethod(IList<object> nativeEntities)
        {
            List<DWGUnderlayEntity> toReturn = new List<DWGUnderlayEntity>();

            // An empty input returns an empty list without touching any database.
            if (!nativeEntities.Any())
            {
                return toReturn;
            }

            // The database and units factor come from the first object, so every object in the
            // list must belong to that same database.
            Database database = nativeEntities.First().GetDatabase();
            double conversionFactor = database.GetUnitsConversionFactor();

            using (Transaction transaction = database.TransactionManager.StartOpenCloseTransaction())
            {
                foreach (object obj in nativeEntities)
                {
                    // Objects that fail IsDWGUnderlay are dropped without error, so the result can
                    // be shorter than the input and its indexes need not match.
                    BlockReference blockReference = obj.Cast<BlockReference>(OpenMode.ForRead);

                    if (IsDWGUnderlay(blockReference, transaction))
                    {
                        toReturn.Add(CreateDWGUnderlayEntity(blockReference, conversionFactor, transaction));
                    }
                }
            }

            return toReturn;
        }

        /// <summary>
        /// Update the given FACT entities in the given document.
        /// </summary>
        /// <param name="nativeDocument">The document in which to update entities.</param>
        /// <param name="currentEntities">FACT entities representing the current state of entities in the AutoCAD document.</param>
        /// <param name="updatedEntities">FACT entities representing the new state of entities in the AutoCAD document.</param>
        /// <returns>
        /// List of updated FACT entities.
        /// </returns>
        protected override IList<DWGUnderlayEntity> UpdateEntitiesMethod(object nativeDocument, IList<DWGUnderlayEntity> currentEntities, IList<DWGUnderlayEntity> updatedEntities)
        {
            Database database = nativeDocument as Database;
            if (database == null)
            {
                throw new FactoryDataModelException("DWGUnderlayHandler.UpdateEntitiesMethod() - not an AutoCAD database.");
            }

            // The two lists are paired by index: the reference behind currentEntities[i] is
            // rewritten to match updatedEntities[i].
            if (currentEntities.Count != updatedEntities.Count)
            {
                throw new FactoryDataModelException("DWGUnderlayHandler.UpdateEntitiesMethod() - input lists are not equal.");
            }

            double conversionFactor = database.GetUnitsConversionFactor();

            List<object> updatedAcadObjects = new List<object>();
            using (Transaction transaction = database.TransactionManager.StartOpenCloseTransaction())
            {
                for (int i = 0; i < currentEntities.Count; i++)
                {
                    DWGUnderlayEntity currentEntity = currentEntities[i];
                    DWGUnderlayEntity updatedEntity = updatedEntities[i];
                    // Entities without a native object are not updated here and are absent from
                    // the returned list.
                    if (currentEntity.NativeObject != null)
                    {
                        BlockReference blockReference = currentEntity.NativeObject.Cast<BlockReference>(OpenMode.ForWrite);
                        BlockTableRecord parentRecord = (BlockTableRecord) transaction.GetObject(blockReference.BlockTableRecord, OpenMode.ForRead);
                        // Overlay and unloaded external references are skipped, so only attached,
                        // loaded ones are changed; the 3D layout and sublayout checks of
                        // IsDWGUnderlay are not applied here.
                        if (parentRecord.IsFromExternalReference && !parentRecord.IsFromOverlayReference && !parentRecord.IsUnloaded)
                        {
                            UpdateDWGUnderlay(database, blockReference, updatedEntity, conversionFactor, transaction);
                            UpdateCropping(blockReference, updatedEntity, conversionFactor, transaction);
                            updatedAcadObjects.Add(blockReference.Id);
                        }
                    }
                }
                transaction.Commit();
            }

            // Re-reads the committed references so the returned entities hold the drawing's values
            // after unit conversion, not the requested ones.
            return GetEntitiesMethod(updatedAcadObjects);
        }

        private static ObjectId LocateXref(Database database, DWGUnderlayEntity entity)
        {
            // Paths are compared relative to the host drawing's folder, and this same relative
            // path is used when a new reference is attached.
            string relativePath = Path.GetDirectoryName(database.Filename).GetRelativePath(entity.FullPath);

            using (Transaction transaction = database.TransactionManager.StartOpenCloseTransaction())
            {
                BlockTable blockTable = (BlockTable) transaction.GetObject(database.BlockTableId, OpenMode.ForRead);
                if (blockTable == null)
                {
                    Trace.WriteLine(FormattableString.Invariant($"Can't get block table from AutoCAD database, The block table id is{database.BlockTableId}"));
                    transaction.Abort();
                    return ObjectId.Null;
                }

                foreach (ObjectId blockRecordId in blockTable)
                {
                    BlockTableRecord blockTableRecord= (BlockTableRecord) transaction.GetObject(blockRecordId, OpenMode.ForRead);
                    if (blockTableRecord == null)
                    {
                        Trace.WriteLine(
                            FormattableString.Invariant($"Can't get block object from AutoCAD Database, the block record id is {blockRecordId}, the block table id is {database.BlockTableId}"));
                        continue;
                    }

                    if (blockTableRecord.IsFromExternalReference)
                    {
                        // Passing false leaves out unresolved references, so a reference whose
                        // file could not be loaded yields null and is skipped.
                        Database externalDb = blockTableRecord.GetXrefDatabase(false);
                        if (externalDb == null)
                        {
                            Trace.WriteLine(FormattableString.Invariant(
                                $"Can't get externalDb from blockDef database, the block record id is {blockRecordId}, the block table id is {database.BlockTableId}"));
                            continue;
                        }

                        // The first definition whose file resolves to the same relative path wins;
                        // later duplicates are not examined.
                        if (Path.GetDirectoryName(database.Filename).GetRelativePath(externalDb.Filename) == relativePath)
                        {
                            transaction.Commit();
                            return blockTableRecord.Id;
                        }
                    }
                }

                transaction.Commit();
            }

            // When no definition matched, the file is attached only if it still exists; otherwise
            // a null id goes back to the caller.
            if (File.Exists(entity.FullPath))
            {
                // The block name is the relative path with commas turned into underscores; for
                // example "a,b.dwg" becomes "a_b.dwg".
                string name = relativePath.Replace(',', '_');
                return database.AttachXref(relativePath, name);
            }

            return ObjectId.Null;
        }

        private static DWGUnderlayEntity CreateDWGUnderlayEntity(BlockReference blockReference, double unitsConversion, Transaction transaction)
        {
            BlockTableRecord blockRecord = (BlockTableRecord) transaction.GetObject(blockReference.BlockTableRecord, OpenMode.ForRead);
            
            string entityId;
            string handle;
            // Reads the entity id and the handle written beside it under the FACT application.
            ObjectUtilities.GetFactoryData(transaction, blockReference, factApplicationName, out entityId, out handle);
            // If there is no stored id or handle, the data is written with the id as read, or a
            // new one when none was stored.
            if (string.IsNullOrWhiteSpace(entityId) || string.IsNullOrEmpty(handle))
            {
                // A missing id is replaced by a new GUID, while an id that was present is kept and
                // rewritten so the data is complete.
                if (string.IsNullOrWhiteSpace(entityId))
                    entityId = Guid.NewGuid().ToString();
                ObjectUtilities.SetFactoryData(transaction, blockReference, entityId, factApplicationName);
            }
            else if (blockReference.Handle.ToString() != handle)
            {
                entityId = Guid.NewGuid().ToString();
                ObjectUtilities.SetFactoryData(transaction, blockReference, entityId, factApplicationName);
            }

            // The path stays empty when the external drawing's database cannot be obtained.
            string fullPath = string.Empty;
            Database xRefDatabase = blockRecord.GetXrefDatabase(false);
            if (xRefDatabase != null)
            {
                fullPath = xRefDatabase.OriginalFileName;
            }

            DWGUnderlayEntity entity = new DWGUnderlayEntity
            {
                EntityId = entityId,
                FullPath = fullPath,
                LayerName = blockReference.Layer,
                NativeObject = blockReference.Id,
                Position = blockReference.BlockTransform.ConvertToMatrix3D(unitsConversion),
                Visible = blockReference.Visible,
                IsCropped = false,
            };

            // GetCrop returns corners in drawing coordinates, so each component is scaled by the
            // same factor as the position.
            if (HasCrop(blockReference, transaction))
            {
                Extents3d extents = GetCrop(blockReference, transaction);
                entity.MinCrop = new Point3D(extents.MinPoint.X * unitsConversion, extents.MinPoint.Y * unitsConversion, extents.MinPoint.Z * unitsConversion);
                entity.MaxCrop = new Point3D(extents.MaxPoint.X * unitsConversion, extents.MaxPoint.Y * unitsConversion, extents.MaxPoint.Z * unitsConversion);
                entity.IsCropped = true;
            }

            return entity;
        }

        private static void UpdateDWGUnderlay(Database database, BlockReference blockReference, DWGUnderlayEntity underlayEntity, double unitsConversion, Transaction transaction)
        {
            BlockTableRecord blockRecord = (BlockTableRecord) transaction.GetObject(blockReference.BlockTableRecord, OpenMode.ForRead);

            // When the external drawing and the host use different insertion units, the reference
            // is scaled by the factor between them; with equal units it stays 1.
            var acadUnits = database.Insunits;
            var blockUnits = blockRecord.Units;

            double xrefDbConvFactor = 1;

            if (acadUnits != blockUnits)
            {
                xrefDbConvFactor = UnitsConverter.GetConversionFactor(blockUnits, acadUnits);
            }

            // NormalizedPosition is turned into a drawing matrix, so this method does not apply
            // the units factor it receives.
            var blockTransform = AssetUtils.ConvertMatrix3DToMatrix3d(database, underlayEntity.NormalizedPosition);
            // Resetting to identity first discards the previous placement, so repeated updates
            // replace the transform rather than compounding it.
            blockReference.BlockTransform = Matrix3d.Identity;
            blockReference.ScaleFactors = new Scale3d(xrefDbConvFactor);
            blockReference.BlockTransform = blockReference.BlockTransform.PostMultiplyBy(blockTransform);

            // The insertion point is set from the translation part of the target matrix.
            blockReference.Position = new Point3d(blockTransform.Translation.ToArray());

            // An empty layer name leaves the reference on its current layer; otherwise the layer
            // is looked up or created, and a null id also leaves it unchanged.
            if (!string.IsNullOrWhiteSpace(underlayEntity.LayerName))
            {
                ObjectId layerId = LayerUtilities.GetOrCreateLayerByName(database, underlayEntity.LayerName, null);
                if (!layerId.IsNull)
                {
                    blockReference.LayerId = layerId;
                }
            }
        }

        private static void UpdateCropping(BlockReference blockReference, DWGUnderlayEntity underlayEntity, double unitsConversion, Transaction transaction)
        {
            // An uncropped entity clears any existing clip, while a cropped one always rewrites
            // the clip from its corners.
            if (!underlayEntity.IsCropped)
            {
                if (HasCrop(blockReference, transaction))
                {
                    RemoveCrop(blockReference, transaction);
                }
            }
            else
            {
                // Model corners are divided by the factor, the inverse of CreateDWGUnderlayEntity;
                // with a factor of 2, a stored MinCrop X of 10 becomes 5 in the drawing.
                Point3d minPoint = new Point3d(underlayEntity.MinCrop.X / unitsConversion, underlayEntity.MinCrop.Y / unitsConversion, underlayEntity.MinCrop.Z / unitsConversion);
                Point3d maxPoint = new Point3d(underlayEntity.MaxCrop.X / unitsConversion, underlayEntity.MaxCrop.Y / unitsConversion, underlayEntity.MaxCrop.Z / unitsConversion);
                AddCrop(blockReference, minPoint, maxPoint, transaction);
            }
        }

        private static bool Is3DLayoutReference(BlockReference blockReference)
        {
            if (blockReference.GetXDataForApplication(rep3dAppName) != null)
            {
                return true;
            }
            return false;
        }

        private static bool IsDWGUnderlay(BlockReference blockReference, Transaction transaction)
        {
            // A null reference, or one with no block definition, is never an underlay.
            if (blockReference == null || blockReference.BlockTableRecord == ObjectId.Null)
            {
                return false;
            }

            BlockTableRecord btr = (BlockTableRecord) transaction.GetObject(blockReference.BlockTableRecord, OpenMode.ForRead);
            // An underlay is an attached, loaded external reference that is neither a 3D layout
            // reference nor a sublayout instance.
            if (btr.IsFromExternalReference && !btr.IsFromOverlayReference && !btr.IsUnloaded && !Is3DLayoutReference(blockReference) && !blockReference.IsSublayoutInstance(transaction))
            {
                return true;
            }

            return false;
        }

        private static bool HasCrop(BlockReference blockReference, Transaction transaction)
        {
            // A crop exists only when the extension dictionary holds the filter sub-dictionary and
            // that holds the spatial entry.
            if (!blockReference.ExtensionDictionary.IsNull)
            {
                DBDictionary dictionary = transaction.GetObject(blockReference.ExtensionDictionary, OpenMode.ForRead) as DBDictionary;
                if (dictionary.Contains(filterDictName))
                {
                    DBDictionary filterDict = transaction.GetObject(dictionary.GetAt(filterDictName), OpenMode.ForRead) as DBDictionary;
                    if (filterDict.Contains(spatialName))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        private static void RemoveCrop(BlockReference blockReference, Transaction transaction)
        {
            if (!blockReference.ExtensionDictionary.IsNull)
            {
                DBDictionary dictionary = transaction.GetObject(blockReference.ExtensionDictionary, OpenMode.ForWrite) as DBDictionary;
                if (dictionary.Contains(filterDictName))
                {
                    DBDictionary filterDict = transaction.GetObject(dictionary.GetAt(filterDictName), OpenMode.ForWrite) as DBDictionary;
                    if (filterDict.Contains(spatialName))
                    {
                        // After the spatial entry is removed, empty containers are removed too, so
                        // an uncropped reference does not keep an empty filter dictionary or
                        // extension dictionary.
                        filterDict.Remove(spatialName);
                    }

                    if (filterDict.Count == 0)
                    {
                        dictionary.Remove(filterDictName);
                    }

                    if (dictionary.Count == 0)
                    {
                        blockReference.ReleaseExtensionDictionary();
                    }
                }
            }
        }

        private static Extents3d GetCrop(BlockReference blockReference, Transaction transaction)
        {
            if (!blockReference.ExtensionDictionary.IsNull)
            {
                DBDictionary dictionary = transaction.GetObject(blockReference.ExtensionDictionary, OpenMode.ForRead) as DBDictionary;
                if (dictionary.Contains(filterDictName))
                {
                    DBDictionary filterDict = transaction.GetObject(dictionary.GetAt(filterDictName), OpenMode.ForRead) as DBDictionary;
                    if (filterDict.Contains(spatialName))
                    {
                        SpatialFilter filter = transaction.GetObject(filterDict.GetAt(spatialName), OpenMode.ForRead) as SpatialFilter;
                        // Query bounds are in the block's own coordinates; Z is set to 0 before
                        // transforming, so the result lies in the block's XY plane mapped into the
                        // drawing.
                        Extents3d cropExtents = filter.GetQueryBounds();
                        Point3d minPoint = new Point3d(cropExtents.MinPoint.X, cropExtents.MinPoint.Y, 0);
                        Point3d maxPoint = new Point3d(cropExtents.MaxPoint.X, cropExtents.MaxPoint.Y, 0);
                        // BlockTransform takes the corners into drawing coordinates, the inverse
                        // of the step in AddCrop.
                        minPoint = minPoint.TransformBy(blockReference.BlockTransform);
                        maxPoint = maxPoint.TransformBy(blockReference.BlockTransform);
                        return new Extents3d(minPoint, maxPoint);
                    }
                }
            }

            // Empty extents come back when there is no filter; CreateDWGUnderlayEntity only calls
            // this after HasCrop is true.
            return new Extents3d();
        }

        private static void AddCrop(BlockReference blockReference, Point3d minPoint, Point3d maxPoint, Transaction transaction)
        {
            // The extension dictionary is created on demand, which needs the reference to already
            // be in the database.
            if (blockReference.ExtensionDictionary.IsNull)
            {
                blockReference.CreateExtensionDictionary();
            }

            DBDictionary dictionary = transaction.GetObject(blockReference.ExtensionDictionary, OpenMode.ForRead) as DBDictionary;
            ObjectId filterDict = ObjectId.Null;

            if (dictionary.Contains(filterDictName))
            {
                filterDict = dictionary.GetAt(filterDictName);
            }
            else
            {
                // The dictionary is upgraded to write only while the new filter sub-dictionary is
                // added, then returned to read.
                dictionary.UpgradeOpen();
                DBDictionary newFilterDict = new DBDictionary();
                filterDict = dictionary.SetAt(filterDictName, newFilterDict);
                dictionary.DowngradeOpen();
                transaction.AddNewlyCreatedDBObject(newFilterDict, true);
            }

            DBDictionary settingsDict = transaction.GetObject(filterDict, OpenMode.ForWrite) as DBDictionary;
            // An existing spatial filter is removed first, so the new one replaces it rather than
            // clashing with the same key.
            if (settingsDict.Contains(spatialName))
            {
                settingsDict.Remove(spatialName);
            }

            // Corners go back into block coordinates through the inverse block transform,
            // mirroring GetCrop.
            Point3d transformedMinPoint = minPoint.TransformBy(blockReference.BlockTransform.Inverse());
            Point3d transformedMaxPoint = maxPoint.TransformBy(blockReference.BlockTransform.Inverse());

            // Two points define the clip as a rectangle by opposite corners; their Z values are
            // dropped.
            Point2dCollection clipPoints =
                new Point2dCollection(2)
                {
                    new Point2d(transformedMinPoint.X, transformedMinPoint.Y),
                    new Point2d(transformedMaxPoint.X, transformedMaxPoint.Y),
                };

            // The clip lies in the plane normal to Z with zero elevation and front and back clip
            // values; the final true turns the clip on.
            SpatialFilterDefinition filterDefinition = new SpatialFilterDefinition(clipPoints, Vector3d.ZAxis, 0.0, 0.0, 0.0, true);
            SpatialFilter filter = new SpatialFilter
            {
                Definition = filterDefinition,
            };
            settingsDict.SetAt(spatialName, filter);
            // The new filter is registered with the transaction so it is saved when the caller
            // commits.
            transaction.AddNewlyCreatedDBObject(filter, true);
        }
    }
}
