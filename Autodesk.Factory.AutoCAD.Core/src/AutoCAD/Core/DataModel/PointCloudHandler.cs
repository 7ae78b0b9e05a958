/*
 * Converts between AutoCAD point cloud objects in model space and the factory data model's
 * PointCloudEntity records, and adds, deletes and updates those objects. Reading goes through
 * CreatePointCloudEntity, which copies display properties, converts scale and position with the
 * database's unit conversion factor, and reads or assigns the entity id kept in an Xrecord under a
 * fixed application name. Writing goes through UpdatePointCloud, which applies placement, scale,
 * visibility, layer, color scheme, stylization and gradient, then rewrites that Xrecord. Entities
 * whose file is missing when added are kept through the base class's stored-entity methods instead
 * of being attached, and GetAllEntitiesMethod returns them again. Each method does its database
 * work in one transaction that is committed at the end.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Factory.AutoCAD.Core.Utilities;
using Autodesk.Factory.Collections;
using Autodesk.Factory.Common.Dwg;
using Autodesk.Factory.Core.Data.Exceptions;
using Autodesk.Factory.Core.Data.FactoryDataModel.Entities;
using Autodesk.Factory.Core.FDMUtils;
using Autodesk.Factory.AutoCAD.DatabaseServices;
using Autodesk.Factory.DwgUtils;
using Autodesk.Factory.Utils;
using Matrix3d = Autodesk.AutoCAD.Geometry.Matrix3d;
using FactoryEntities = Autodesk.Factory.Core.Data.FactoryDataModel.Entities;

namespace Autodesk.Factory.AutoCAD.Core.DataModel
{
    /// <summary>
    /// AutoCAD point cloud entity handler.
    /// </summary>
    public class PointCloudHandler : AutoCADEntityHandlerBase<FactoryEntities.PointCloudEntity>
    {
        #region Fields
        /// <summary>
        /// Keys the Xrecord on each point cloud where SetFactoryData writes the tag/value pairs and
        /// GetFactoryData reads them back.
        /// </summary>
        private const string factApplicationName = "FACT_ACAD_POINT_CLOUD";
        /// <summary>
        /// Each tag is written just before its value, so GetFactoryData matches a tag and takes the
        /// next buffer element as the value.
        /// </summary>
        private const string EntityIdTag = "FACT_ENTITY_ID";
        private const string ObjectHandleTag = "FACT_OBJECT_HANDLE";
        private const string DensityTag = "DENSITY";

        // Inventor unassigned region. AutoCAD does not have an equivalent, so the default entry uses a GUID of all 0s.
        private const string InventorUnassignedRegionGuid = "{00000000-0000-0000-0000-000000000000}";

        // AutoCAD terminology is Stray Region, nut AutoCAD API uses the term 'Default'. It uses a GUID of "0" to indicate unassigned region/stray region.
        private const string ACADUnassignedRegionGuid = "0";
        #endregion

        #region Private Methods
        // All elements are in model space and have their positions expressed in world coordinates.
        protected override IList<PointCloudEntity> GetAllEntitiesMethod(object nativeDocument)
        {
            Database doc = nativeDocument as Database;
            if (doc == null)
                throw new FactoryDataModelException("Object passed into PointCloudHandler.GetAllEntitiesMethod() routine is not an AutoCAD database.");

            // Scale is multiplied by this factor on read and divided by it on write, so values
            // round-trip: with a factor of 25.4, a native scale of 2 reads as 50.8 and is written
            // back as 50.8 / 25.4 = 2.
            double conversionFactor = DatabaseUtilities.GetUnitsConversionFactor(doc);
            List<PointCloudEntity> result = new List<PointCloudEntity>();
            using (Transaction t = doc.TransactionManager.StartTransaction())
            {
                // Enumerate all objects in model space.
                ObjectId blockTableId = doc.BlockTableId;
                BlockTable bt = blockTableId.GetObject(OpenMode.ForRead) as BlockTable;
                ObjectId msId = bt[BlockTableRecord.ModelSpace];
                BlockTableRecord ms = msId.GetObject(OpenMode.ForRead) as BlockTableRecord;

                foreach (ObjectId id in ms)
                {
                    // The runtime class must match PointCloudEx exactly, so other model space
                    // entities are skipped without being opened.
                    if (id.ObjectClass == RXObject.GetClass(typeof(PointCloudEx)))
                    {
                        PointCloudEx pc = id.GetObject(OpenMode.ForRead) as PointCloudEx;
                        PointCloudEntity pointCloudEntity = CreatePointCloudEntity(t, pc, conversionFactor);
                        // A null result means the cloud has no definition or no active file name,
                        // and such clouds are left out.
                        if (pointCloudEntity != null)
                            result.Add(pointCloudEntity);
                    }
                }

                t.Commit();
            }

            // Entities stored because their file was missing when added come after the native ones
            // and have no NativeObject.
            var storedEntities = this.GetStoredEntities(nativeDocument);
            result.AddRange(storedEntities);

            return result;
        }

        protected override IList<PointCloudEntity> GetEntitiesMethod(IList<object> nativeEntities)
        {
            List<PointCloudEntity> result = new List<PointCloudEntity>();

            // An empty input returns at once without touching any database.
            if (!nativeEntities.Any())
                return result;

            // The first entity supplies the database and transaction used for every entry in the
            // list.
            PointCloudEx pc = nativeEntities.First() as PointCloudEx;

            Database doc = pc.Database;

            double conversionFactor = DatabaseUtilities.GetUnitsConversionFactor(doc);
            using (Transaction t = doc.TransactionManager.StartTransaction())
            {
                foreach (object nativeEntity in nativeEntities)
                {
                    pc = nativeEntity as PointCloudEx;
                    // Results go into the list as CreatePointCloudEntity returns them, without the
                    // null check done in GetAllEntitiesMethod.
                    result.Add(CreatePointCloudEntity(t, pc, conversionFactor));
                }

                t.Commit();
            }

            return result;
        }

        protected override IList<PointCloudEntity> AddEntitiesMethod(object nativeDocument, IList<PointCloudEntity> entitiesToAdd)
        {
            Database doc = nativeDocument as Database;
            if (doc == null)
                throw new FactoryDataModelException("Object passed into PointCloudHandler.AddEntitiesMethod() routine is not an AutoCAD database.");

            double conversionFactor = DatabaseUtilities.GetUnitsConversionFactor(doc);
            List<PointCloudEntity> addedEntities = new List<PointCloudEntity>();
            List<PointCloudEntity> entitiesToStore = new List<PointCloudEntity>();
            using (Transaction t = doc.TransactionManager.StartTransaction())
            {
                foreach (PointCloudEntity thisEntity in entitiesToAdd)
                {
                    // An entity with a blank path is neither attached nor stored and does not
                    // appear in the returned list.
                    if (!String.IsNullOrWhiteSpace(thisEntity.FullPath))
                    {
                        // When the file is not on disk, the entity is saved in the document's
                        // stored entities rather than attached.
                        if (!File.Exists(thisEntity.FullPath))
                        {
                            entitiesToStore.Add(thisEntity);
                        }
                        else
                        {
                            // The cloud is attached at the origin with scale 1 and rotation 0;
                            // UpdatePointCloud then applies the entity's real placement on top of
                            // this neutral one.
                            ObjectId pcId = PointCloudEx.AttachPointCloud(thisEntity.FullPath, new Point3d(0, 0, 0), 1, 0, doc);

                            PointCloudEx pc = t.GetObject(pcId, OpenMode.ForWrite) as PointCloudEx;

                            UpdatePointCloud(t, doc, pc, thisEntity, conversionFactor);
                            // The returned entity is a new PointCloudEntity built from the input
                            // with the new object id, so only attached entities appear in the
                            // result and stored ones do not.
                            PointCloudEntity entity = new PointCloudEntity(thisEntity)
                            {
                                NativeObject = pcId
                            };
                            addedEntities.Add(entity);
                        }
                    }
                }

                t.Commit();
            }

            // Storing happens after the transaction has been committed.
            if (entitiesToStore.Count > 0)
                this.StoreEntities(nativeDocument, entitiesToStore);

            return addedEntities;
        }

        protected override void DeleteEntitiesMethod(object nativeDocument, IList<PointCloudEntity> entitiesToDelete)
        {
            var doc = nativeDocument as Database;

            if (doc == null)
                throw new FactoryDataModelException("Object passed into PointCloudHandler.DeleteEntitiesMethod() routine is not an AutoCAD database.");

            using (Transaction t = doc.TransactionManager.StartTransaction())
            {
                foreach (var entity in entitiesToDelete)
                {
                    // A null NativeObject marks an entity that exists only in the stored-entity
                    // data, so it is removed there by its EntityId.
                    if (entity.NativeObject == null)
                    {
                        this.RemoveStoredEntity(nativeDocument, entity.EntityId);
                    }
                    else
                    {
                        ObjectId entityId = (ObjectId)entity.NativeObject;
                        // The object is opened for write, and the false argument means an erased
                        // object is not opened.
                        DBObject obj = t.GetObject(entityId, OpenMode.ForWrite, false);
                        ObjectUtilities.DeleteDBObject(t, obj);
                    }
                }

                t.Commit();
            }
        }

        protected override IList<PointCloudEntity> UpdateEntitiesMethod(object nativeDocument, IList<PointCloudEntity> currentEntities, IList<PointCloudEntity> updatedEntities)
        {
            Database database = nativeDocument as Database;
            if (database == null)
                throw new FactoryDataModelException("Object passed into PointCloudHandler.UpdateEntitiesMethod() routine is not an AutoCAD database.");

            double conversionFactor = DatabaseUtilities.GetUnitsConversionFactor(database);

            using (var t = database.TransactionManager.StartTransaction())
            {
                foreach (var currentEntity in currentEntities)
                {
                    // Current entities are matched to updates by EntityId; those with no match or
                    // no native object are left as they are but still returned.
                    PointCloudEntity updatedEntity = updatedEntities.FirstOrDefault(x => x.EntityId == currentEntity.EntityId);

                    if (updatedEntity != null && currentEntity.NativeObject != null)
                    {
                        // NativeObject is expected to hold the ObjectId set when the entity was
                        // read or added.
                        ObjectId id = (ObjectId)currentEntity.NativeObject;
                        PointCloudEx pc = t.GetObject(id, OpenMode.ForWrite, false) as PointCloudEx;
                        if (pc != null)
                        {
                            // Update source file name. This is needed only if different path is set (when updating asset)
                            ObjectId idPointCloudDef = pc.PointCloudDefExId;
                            PointCloudDefEx pointCloudDef = t.GetObject(idPointCloudDef, OpenMode.ForWrite, false) as PointCloudDefEx;
                            if (pointCloudDef != null)
                            {
                                // The definition's source path is set to the updated path whether
                                // or not it changed.
                                pointCloudDef.SourceFileName = updatedEntity.FullPath;
                            }

                            // Move the point cloud back to its original position and scale. It will then get the latest position and scale.
                            pc.TransformBy(pc.Ecs.Inverse());

                            // Because the ECS was just reset, the transform applied inside
                            // UpdatePointCloud places the cloud absolutely instead of compounding
                            // with its previous placement.
                            UpdatePointCloud(t, database, pc, updatedEntity, conversionFactor);

                            // Only scale, position, layer and region visibility are copied back
                            // into the returned entity; the other updated values are applied to
                            // the cloud alone.
                            currentEntity.Scale = updatedEntity.Scale;
                            currentEntity.Position = updatedEntity.Position;
                            currentEntity.LayerName = updatedEntity.LayerName;
                            currentEntity.RegionScanVisibility = new SerializableDictionary<string, bool>(updatedEntity.RegionScanVisibility);
                        }
                    }
                }

                t.Commit();
            }

            return currentEntities;
        }

        private static void SetFactoryData(Transaction transaction, PointCloudEx pointCloud, PointCloudEntity entity)
        {
            // The Xrecord holds three tag/value pairs: entity id, object handle as a string, and
            // density as invariant-culture text.
            Xrecord xRec = ObjectUtilities.GetObjectXrecord(transaction, pointCloud, true, factApplicationName, OpenMode.ForWrite);
            // The handle is saved so GetFactoryData can tell when this data has been carried onto
            // a different object.
            string handle = pointCloud.Handle.ToString(CultureInfo.InvariantCulture);
            using (ResultBuffer resBuf = new ResultBuffer())
            {
                resBuf.AddValue(EntityIdTag);
                resBuf.AddValue(entity.EntityId);
                resBuf.AddValue(ObjectHandleTag);
                resBuf.AddValue(handle);
                resBuf.AddValue(DensityTag);
                resBuf.AddValue(entity.Density.ToString(CultureInfo.InvariantCulture));

                xRec.Data = resBuf;
            }
        }

        private static void GetFactoryData(Transaction transaction, PointCloudEx pointCloud, PointCloudEntity entity)
        {
            if (entity == null)
                throw new ArgumentNullException("entity");

            string savedObjectHandle = string.Empty;
            // With no data in the Xrecord the entity is left unchanged, and CreatePointCloudEntity
            // then finds an empty id and assigns a new one.
            ResultBuffer resBuf = ObjectUtilities.GetObjectXrecord(transaction, pointCloud, true, factApplicationName, OpenMode.ForWrite).Data;

            if (resBuf == null)
                return;

            TypedValue[] arr = resBuf.AsArray();

            // The loop stops one before the end so a matched tag always has a value after it; ++i
            // then skips that value, and a tag in the last slot is ignored.
            for (int i = 0; i < arr.Length - 1; i++)
            {
                if (arr[i].Value.Equals(EntityIdTag))
                {
                    entity.EntityId = arr[++i].Value.ToString();
                }
                else if (arr[i].Value.Equals(ObjectHandleTag))
                {
                    savedObjectHandle = arr[++i].Value.ToString();
                }
                else if (arr[i].Value.Equals(DensityTag))
                {
                    int density;
                    // A density that does not parse as an integer leaves the entity's existing
                    // Density in place.
                    if (int.TryParse(arr[++i].Value.ToString(), out density))
                        entity.Density = density;
                }
            }

            // Compared case-insensitively against the handle saved in the Xrecord.
            string currentHandle = pointCloud.Handle.ToString(CultureInfo.InvariantCulture);

            // Check if the object has been duplicated
            if (string.Compare(savedObjectHandle, currentHandle, StringComparison.OrdinalIgnoreCase) != 0)
            {
                // A differing handle means the Xrecord belongs to another object, for example when
                // a cloud was copied with its data, so the copy gets its own id and the Xrecord is
                // rewritten with the new id and current handle.
                entity.EntityId = Guid.NewGuid().ToString();
                SetFactoryData(transaction, pointCloud, entity);
            }
        }

        private static PointCloudEntity CreatePointCloudEntity(Transaction transaction, PointCloudEx pointCloud, double unitsConversion)
        {
            PointCloudDefEx pointCloudDef = transaction.GetObject(pointCloud.PointCloudDefExId, OpenMode.ForRead) as PointCloudDefEx;

            // No definition or no active file name means no entity; callers either skip or pass on
            // this null.
            if (pointCloudDef == null || string.IsNullOrEmpty(pointCloudDef.ActiveFileName))
                return null;

            // FullPath is taken from the point cloud's ActiveFileName, while the check above used
            // the definition's.
            PointCloudEntity entity = new PointCloudEntity()
            {
                FullPath = pointCloud.ActiveFileName,
                LayerName = pointCloud.Layer,
                Scale = pointCloud.Scale * unitsConversion,
                ColorScheme = pointCloud.CurrentColorScheme,
                Stylization = (int)pointCloud.Stylization,
                IntensityGradient = pointCloud.IntensityGradient,
                NativeObject = pointCloud.Id,
            };

            // Loading the saved data may also replace EntityId when the handle no longer matches.
            GetFactoryData(transaction, pointCloud, entity);

            // A cloud with no saved id gets a new GUID written straight back, so later reads
            // return the same id.
            if (string.IsNullOrEmpty(entity.EntityId))
            {
                entity.EntityId = Guid.NewGuid().ToString();
                SetFactoryData(transaction, pointCloud, entity);
            }

            // Position comes from the cloud's ECS, converted with the same factor as scale.
            entity.Position = MatrixUtil.ConvertToMatrix3D(pointCloud.Ecs, unitsConversion);

            var data = pointCloud.getPointCloudDataList();
            if (data != null)
            {
                var regionScanVisibility = entity.RegionScanVisibility;
                foreach (var itemData in data)
                {
                    switch (itemData.CategoryId)
                    {
                        case PointCloudItemType.Scan:
                        case PointCloudItemType.Region:
                            // Scan and region GUIDs are converted into the data model's form
                            // before being used as keys, and UpdatePointCloud converts them back.
                            regionScanVisibility.Add(FDMSyncUtils.ConvertAutoCADGuidToInventor(itemData.Guid), itemData.Visibility);
                            break;

                        case PointCloudItemType.Project:
                            // The project item's visibility becomes the whole entity's Visible
                            // flag.
                            entity.Visible = itemData.Visibility;
                            break;

                        case PointCloudItemType.UnassignedRegion:
                            // AutoCAD uses "0" for the unassigned region, so the string has to be translated to something Inventor understands.
                            regionScanVisibility.Add(InventorUnassignedRegionGuid, itemData.Visibility);
                            break;
                    }
                }
            }

            return entity;
        }

        // Method updates the AutoCAD point cloud visibility, density(specific to Inventor only), and scale.
        private static void UpdatePointCloud(Transaction transaction, Database database, PointCloudEx pointCloud, PointCloudEntity entity, double unitsConversion)
        {
            // The normalized position becomes a native matrix and is applied on top of the current
            // ECS, which both callers leave at its neutral state first.
            Matrix3d transform = AssetUtils.ConvertMatrix3DToMatrix3d(database, entity.NormalizedPosition);
            pointCloud.TransformBy(transform);
            // Overall visibility is applied to all regions and scans first; the per-item entries
            // below then override individual items.
            pointCloud.setAllRegionsVisibility(entity.Visible, true);
            pointCloud.setAllScansVisibility(entity.Visible);
            // Dividing by the conversion factor reverses the multiplication done when reading.
            pointCloud.Scale = entity.Scale / unitsConversion;

            // Set visibility for all regions.
            var data = pointCloud.getPointCloudDataList();
            if (data != null)
            {
                foreach (var kvp in entity.RegionScanVisibility)
                {
                    // The unassigned-region key maps back to the native "0" id, other keys are
                    // converted, and the lookup ignores case; keys with no matching item are
                    // skipped.
                    var guid = (kvp.Key == InventorUnassignedRegionGuid) ? ACADUnassignedRegionGuid : FDMSyncUtils.ConvertInventorGuidToAutoCAD(kvp.Key);
                    var item = data.Find(p => String.Compare(p.Guid, guid, StringComparison.OrdinalIgnoreCase) == 0);
                    if (item != null)
                    {
                        item.Visibility = kvp.Value;
                    }
                }
            }

            // Update the layer if necessary.
            if (!String.IsNullOrEmpty(entity.LayerName))
            {
                // The layer is fetched or created by name, and a null id leaves the cloud's layer
                // unchanged.
                var layerId = LayerUtilities.GetOrCreateLayerByName(database, entity.LayerName, (FactoryLayerColor)null);

                if (!layerId.IsNull)
                {
                    pointCloud.LayerId = layerId;
                }
            }

            // Update the color scheme if necessary. Color scheme contains a collection of colors, and the Primary Color Type will determine which color from that collection will be applied.
            if (!string.IsNullOrEmpty(entity.ColorScheme))
            {
                // An empty color scheme keeps the cloud's current scheme.
                pointCloud.CurrentColorScheme = entity.ColorScheme;
            }

            // Update the stylization type.
            if (entity.Stylization > 0)
            {
                // A stylization of 0 or less keeps the current stylization.
                pointCloud.Stylization = (PointCloudStylizationType)entity.Stylization;
            }

            // Update the Intensity Gradient.
            pointCloud.IntensityGradient = entity.IntensityGradient;

            // The Xrecord is rewritten last, so it holds this object's current handle and the
            // entity's id and density.
            SetFactoryData(transaction, pointCloud, entity);
        }
        #endregion
    }
}
