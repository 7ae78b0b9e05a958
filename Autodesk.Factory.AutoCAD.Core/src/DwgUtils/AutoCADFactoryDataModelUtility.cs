/*
 * Connects the host-independent factory data model to an AutoCAD drawing database. It reads asset
 * instances from block references and migrates their stored data to the latest schema, handling
 * xrefs before the host drawing. It edits instance properties and mirrors them as attribute
 * references on the block, and it passes adds, updates and deletes of instances, layers and floors
 * to the "ACAD" entity handler registry filled by the static constructor. Most public entry points
 * run inside a ContextSwapper built from one cached configuration that covers the host's string
 * value converter and its data model handler. Property edits all follow one path: read the
 * instance model, change its groups, write the model back through the instance's ObjectId, then
 * rebuild the attribute display.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections;

using System.Collections.Generic;

using System.Windows.Media.Media3D;

using ADSK = Autodesk.AutoCAD;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

using Autodesk.Factory.Core.Data;
using Autodesk.Factory.Core.Data.Exceptions;
using Autodesk.Factory.Core.Data.Interfaces;


using Autodesk.Factory.Core.Misc;
using Autodesk.Factory.Core.DataModel;

using Autodesk.Factory.FactoryHost;
using Autodesk.Factory.DataManagement;

using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.Core.Data.FactoryDataModel.Entities;

using Autodesk.Factory.Core.FDMUtils;
using Autodesk.Factory.AutoCAD.Core.Utilities;

using Autodesk.Factory.Models.API;

using Autodesk.Factory.AutoCAD.Utilities;

using Autodesk.Factory.Common.Dwg;
using Autodesk.Factory.Core.Settings;
using Autodesk.Factory.AutoCAD.Core;
using Autodesk.Factory.Core.AssetInstance;
using Autodesk.Factory.AutoCAD.Runtime;
using Autodesk.Factory.AutoCAD.DatabaseServices;
using Autodesk.Factory.AutoCAD.Core.DataModel;

namespace Autodesk.Factory.DwgUtils
{
    /// <summary>
    /// Its only per-object state is the lazily built swap configuration, while the handler registry
    /// it reaches through RegistryCache["ACAD"] is static and shared by every instance.
    /// </summary>
    public class AutoCADFactoryDataModelUtility : IFactoryModelUtility
    {
        // The ACAD entity handlers are registered before this class is first used, since every
        // entity operation below reaches them through EntityHandlerRegistry.RegistryCache["ACAD"].
        static AutoCADFactoryDataModelUtility()
        {
            // The six entity types mapped below are the only ones this constructor gives an ACAD
            // handler; any other type asked of this registry has no handler from here.
            var registry = new EntityHandlerRegistry();
            registry.RegisterHandler(typeof(FactoryAssetInstanceModel), new AssetInstanceHandler());
            registry.RegisterHandler(typeof(FactorySublayoutInstanceModel), new SublayoutInstanceHandler());
            registry.RegisterHandler(typeof(FactoryLayerModel), new LayerHandler());
            registry.RegisterHandler(typeof(FactoryFloor), new FloorHandler());
            registry.RegisterHandler(typeof(DWGUnderlayEntity), new DWGUnderlayHandler());
            registry.RegisterHandler(typeof(PointCloudEntity), new PointCloudHandler());
            // The registry is published under the "ACAD" key only after all six handlers are
            // registered.
            EntityHandlerRegistry.RegistryCache["ACAD"] = registry;
        }



        /// <summary>
        /// The drawing and its resolved xrefs are migrated to the latest instance-data schema
        /// before the model is built, so BuildFactoryDataModel reads current data; the migration's
        /// success flag is ignored here. The entity is expected to be a Database, since the as-cast
        /// gives null for anything else.
        /// </summary>
        public FactoryModel GetFactoryModelFromCADLayout(object entity, DomainType domainTypes = DomainType.DomainFactory)
        {

            // The swap lasts for the using block, so the model is built while the host services
            // point at the configured replacements.
            using (new ContextSwapper(GetContextSwappingConfiguration()))
            {

                Database acadDatabase = entity as Database;
                MigrateDocumentDatabase(acadDatabase, true);

                return acadDatabase.BuildFactoryDataModel(domainTypes);
            }

        }


        /// <summary>
        /// The result reflects only the host drawing's own migration; a failed xref migration
        /// changes nothing here except that the xref is not saved back.
        /// </summary>
        public bool EnsureLayoutDocumentFactoryDataModelSchemaIsUpToDate(object entity)
        {
            using (new ContextSwapper(GetContextSwappingConfiguration()))
            {
                return MigrateDocumentDatabase(entity as Database, true);
            }
        }


        /// <summary>
        /// Read by IsFactoryAttribute: the prefix entry matches any tag that starts with it, while
        /// the other four entries must match a tag exactly.
        /// </summary>
        private static string[] factoryAttributeTagNameMarkers = new string[] { FACTORY_ATTRIBUTE_TAG_PREFIX, "AssetTag", "AssetTagExtended", "Descriptor", "DescriptorExtended" };
        /// <summary>
        /// Generated attribute tags have the form prefix + group + "." + property, with spaces
        /// replaced by underscores, as built in GetAttributeName.
        /// </summary>
        public const string FACTORY_ATTRIBUTE_TAG_PREFIX = "ADSKFACTORY:";
        /// <summary>
        /// Prefix followed by "Custom.", the tag form of properties in a group named Custom.
        /// </summary>
        public const string FACTORY_ATTRIBUTE_TAG_CUSTOM = FACTORY_ATTRIBUTE_TAG_PREFIX + "Custom.";
        

        // Migrate DWG data from an older version of the model to the latest
        private bool MigrateDocumentDatabase(Database database, bool migrateXrefDatabases)
        {

            // First we need to migrated Xref databases
            if (migrateXrefDatabases)
            {
                // Use XrefGraph to find out the Xref databases in the current drawing 
                XrefGraph xGraph = database.GetHostDwgXrefGraph(false);

                // Migrate all the included Xrefs first
                for (int i = 0; i < xGraph.NumNodes; i++)
                {
                    // The graph also contains the host drawing as its root node, and the check
                    // below skips it so the host is migrated only once, at the end.
                    XrefGraphNode xNode = xGraph.GetXrefNode(i);

                    // Only migrate Xrefs which have been successfully resolved
                    if (xNode != xGraph.RootNode && xNode.XrefStatus == XrefStatus.Resolved)
                    {
                        // Find the Xref database
                        Database xDatabase = xNode.Database;

                        // An xref is skipped when it has no database, when it resolves to the host
                        // database itself, or when its drawing has no factory models container and
                        // so holds no factory data.
                        if (xDatabase != null &&
                            xDatabase != database &&
                            FactoryDWGModel.HasModelsContainer(xDatabase))
                        {
                            // This will lock and release the Xref file. It first checks that the Xref model is writable

                            using (XrefFileLocker xLock = new XrefFileLocker(xDatabase))
                            {
                                // Passing false limits the recursion to one level: the xref's own
                                // database is migrated, but its own xref graph is not walked from
                                // here.
                                if (!MigrateDocumentDatabase(xDatabase, false))
                                {
                                    // If migrating the Xref database fails, we shouldn't attempt to save it back.
                                    xLock.SetSaveBackToXrefFile(false);
                                }
                            }
                        }
                    }
                }
            }

            // The host database is migrated last, after its xrefs, and only this result is
            // returned.
            return AssetInstanceDataMigrator.MigrateDatabaseAssetInstanceData(database);
        }


        /// <summary>
        /// No conversion is available for AutoCAD: every call throws.
        /// </summary>
        public FactoryAssetInstanceModel UpgradeNativeObjectToFactoryInstance(object nativeCADInstanceEntity, string familyId)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Built on the first call to GetContextSwappingConfiguration and then reused for the
        /// lifetime of this object.
        /// </summary>
        private IList<ContextSwapperConfiguration> config;

        /// <summary>
        /// Each entry names a host service to check, the type it is compared with, the object to
        /// put in its place and the setter that installs an object.
        /// </summary>
        private IList<ContextSwapperConfiguration> GetContextSwappingConfiguration()
        {
            // ObjectToCheck values are read from Host when the list is first built, and the cached
            // list keeps those same objects for every later call.
            if (config == null)
            {
                config = new List<ContextSwapperConfiguration>();

                // The string converter entry is matched against the ACAD application converter
                // marker type and replaced by a DBonlyStringEvaluator installed through
                // SetStringEvaluator.
                config.Add(new ContextSwapperConfiguration()
                {
                    ObjectToCheck = Host.StringValueConverter,
                    ExpectedType = typeof(IMarkerInterfaceACADApplicationStringValueConverter),
                    ReplacementObject = new DBonlyStringEvaluator(),
                    SetCurrentContext = new Action<object>(SetStringEvaluator),
                });

                // The handler entry is compared with this object's runtime type and replaced by
                // this object itself, installed through SetFactoryDataModelHandler.
                config.Add(new ContextSwapperConfiguration()
                {
                    ObjectToCheck = Host.FactoryDataModelHandler,
                    ExpectedType = GetType(),
                    ReplacementObject = this,
                    SetCurrentContext = new Action<object>(this.SetFactoryDataModelHandler),
                });
            }

            return config;
        }

        /// <summary>
        /// Returns false, without touching the drawing, when the model carries no native object;
        /// otherwise NativeObject must unbox to an ObjectId, or the cast throws.
        /// </summary>
        public bool UpdateAssetInstanceToLatestVersion(FactoryAssetInstanceModel instance)
        {
            if (instance.NativeObject == null)
            {
                return false;
            }

            using (new ContextSwapper(GetContextSwappingConfiguration()))
            {
                ObjectId instanceId = (ObjectId)instance.NativeObject;

                // The database comes from the id itself, so the instance may live in any open
                // database, including an xref.
                Database database = instanceId.Database;
                bool result = false;

                using (new UnlockDatabaseLayersUtility(database))
                {
                    result = database.UpdateAssetInstanceToLatestVersion(instance);

                    // The attribute display is rebuilt only after a successful update, so it shows
                    // the upgraded data rather than the old values.
                    if (result)
                    {
                        UpdatePropertyDisplayInCAD(instance.NativeObject);
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Moves the block reference to instance.LayerName and returns true once the transaction
        /// commits; a null instance or native object gives false with no change.
        /// </summary>
        public bool UpdateAssetInstanceLayer(FactoryAssetInstanceModel instance)
        {
            if (instance == null || instance.NativeObject == null)
            {
                return false;
            }

            ObjectId instanceId = (ObjectId)instance.NativeObject;

            using (new UnlockDatabaseLayersUtility(instanceId.Database))
            {
                using (Transaction transaction = DatabaseUtilities.GetOrStartTransaction(instanceId))
                {
                    // The direct cast throws if the id is not a block reference, so the null check
                    // below only guards a null result from GetObject.
                    BlockReference blockReference = (BlockReference)transaction.GetObject((ObjectId)instance.NativeObject, OpenMode.ForWrite);
                    if (blockReference != null)
                    {
                        blockReference.Layer = instance.LayerName;
                    }

                    // As in GetAssetInstanceModel: inside a caller's transaction the change passes
                    // to it, and the caller commits or aborts it.
                    transaction.Commit();
                }
            }

            return true;
        }

        /// <summary>
        /// A null entity gives null; an entity that is not a BlockReference makes this method throw
        /// FactoryDataModelException.
        /// </summary>
        public FactoryAssetInstanceModel GetAssetInstanceModel(object nativeCADInstanceEntity)
        {
            if (nativeCADInstanceEntity == null)
            {
                return null;
            }

			using (new ContextSwapper(GetContextSwappingConfiguration()))
			{
				using (Transaction transaction = DatabaseUtilities.GetOrStartTransaction(nativeCADInstanceEntity))
				{
					// The block is opened for read only; the migration below works on it through
					// its own path.
					BlockReference blockReference = nativeCADInstanceEntity.Cast<BlockReference>(OpenMode.ForRead);

					if (blockReference == null)
					{
						throw new FactoryDataModelException("Object passed into AutoCADFactoryDataModelUtility.GetAssetInstanceModel() routine is not an AutoCAD BlockReference.");
					}

					// The block's stored instance data is migrated before the model is read, so
					// BuildAssetInstanceModel always sees the latest schema.
					EnsureAssetInstanceFactoryDataModelSchemaIsUpToDate(blockReference);

					// With the identity transform the model is built in the drawing's own
					// coordinates, with no parent transform applied.
					Matrix3d refTransform = Matrix3d.Identity;
					FactoryAssetInstanceModel instance = blockReference.BuildAssetInstanceModel(refTransform, transaction);

					/// The transaction is nested in the caller's one, if any: committing it hands the
					/// migrated data to that transaction instead of rolling it back.
					transaction.Commit();

					return instance;
				}
			}
        }

        /// <summary>
        /// Setter installed by the context swap; the cast throws if the object is not an
        /// IFactoryModelUtility.
        /// </summary>
        private void SetFactoryDataModelHandler(object obj)
        {
            Host.FactoryDataModelHandler = (IFactoryModelUtility)obj;
        }

        /// <summary>
        /// An empty input list returns an empty list at once, without opening a transaction or
        /// swapping context.
        /// </summary>
        public IList<FactoryAssetInstanceModel> GetAssetInstanceModels(IList<object> nativeCADInstanceEntities)
        {
            List<FactoryAssetInstanceModel> assetInstanceModels = new List<FactoryAssetInstanceModel>();

            if (nativeCADInstanceEntities.Count == 0)
            {
                return assetInstanceModels;
            }

			using (new ContextSwapper(GetContextSwappingConfiguration()))
			{
				// A single transaction is taken from the first entity, and each per-entity call in
				// the loop gets its transaction inside it, so every instance is migrated and read
				// within one unit that commits at the end.
				using (Transaction transaction = DatabaseUtilities.GetOrStartTransaction(nativeCADInstanceEntities.First()))
				{
					foreach (object nativeObject in nativeCADInstanceEntities)
					{
						// Results keep the input order, and a null entry produces a null item
						// because GetAssetInstanceModel returns null for it.
						assetInstanceModels.Add(GetAssetInstanceModel(nativeObject));
					}

					transaction.Commit();
				}

				return assetInstanceModels;
			}
        }


        /// <summary>
        /// Throws FactoryDataModelException for anything that is not a BlockReference, so callers
        /// must pass an opened block reference rather than an ObjectId.
        /// </summary>
        internal static void EnsureAssetInstanceFactoryDataModelSchemaIsUpToDate(object nativeCADInstanceEntity)
        {
            BlockReference blockReference = nativeCADInstanceEntity as BlockReference;

            if (blockReference == null)
            {
                throw new FactoryDataModelException("Object passed into AutoCADFactoryDataModelUtility.EnsureAssetInstanceDataModelSchemaIsUpToDate() routine is not an AutoCAD BlockReference.");
            }

            // The migrator is given no transaction on purpose: the variable is always null here.
            Transaction currentTransaction = null;
            AssetInstanceDataMigrator.MigrateAssetInstanceData(blockReference, currentTransaction);
        }

        /// <summary>
        /// The handler works on the base FactoryEntity type, so the typed list is converted first.
        /// </summary>
        public void DeleteAssetInstances(object targetDocumentEntity, IList<FactoryAssetInstanceModel> instances, Action progressTicker = null)
        {
            EntityHandlerRegistry.RegistryCache["ACAD"].GetHandler(typeof(FactoryAssetInstanceModel)).DeleteEntities(targetDocumentEntity, instances.Cast<FactoryEntity>().ToList<FactoryEntity>());
        }

        /// <summary>
        /// Each returned entity is cast back to FactoryAssetInstanceModel, so a handler that
        /// returned any other type would make the cast throw.
        /// </summary>
        public IList<FactoryAssetInstanceModel> AddAssetInstances(object targetDocumentEntity, IList<FactoryAssetInstanceModel> instances, Action progressTicker = null)
        {
            List<FactoryEntity> returnedEntities = EntityHandlerRegistry.RegistryCache["ACAD"].GetHandler(typeof(FactoryAssetInstanceModel)).AddEntities(targetDocumentEntity, instances.Cast<FactoryEntity>().ToList<FactoryEntity>());


            return returnedEntities
                .Cast<FactoryAssetInstanceModel>()
                .ToList();

        }
        
        /* Public because we will need this when we add, copy, paste an block references to the drawing */
        public IList<FactoryAssetInstanceModel> CopyAssetInstances(object sourceDocumentEntity, object targetDocumentEntity, Matrix3D transform)
        {

            // Unlike the other entity methods, this one uses CurrentHostHandlerRegistry rather
            // than RegistryCache["ACAD"], so it follows whichever host registry is current.
            IEntityHandler instanceHandler = EntityHandlerRegistry.CurrentHostHandlerRegistry.GetHandler(typeof(FactoryAssetInstanceModel));
            // Every instance in the source drawing is copied; there is no selection.
            IList<FactoryEntity> instances = instanceHandler.GetAllEntities(sourceDocumentEntity);

            /// Now we need to check if the required layers exist in the targetLayout. If not we need to add the layers from the source 
            IEntityHandler layerHandler = EntityHandlerRegistry.CurrentHostHandlerRegistry.GetHandler(typeof(FactoryLayerModel));
            IList<FactoryEntity> layers = layerHandler.GetAllEntities(sourceDocumentEntity);
            IList<FactoryEntity> targetLayers = layerHandler.GetAllEntities(targetDocumentEntity);

            List<FactoryEntity> layersToAdd = new List<FactoryEntity>();
            // A source layer is copied only when at least one source instance sits on it and the
            // target has no layer with the same name, compared case-sensitively. Example: source
            // layers A and B, instances only on A: if the target already has A nothing is added;
            // if not, A is added and B never is.
            foreach(var sourceLayer in layers)
            {
                var instance = instances.FirstOrDefault(x => ((FactoryAssetInstanceModel)x).LayerName == sourceLayer.Name);
                if (instance != null)
                {
                    // There IS an instance on this layer in the source and there is no layer in the target so add it
                    var matchLayer = targetLayers.FirstOrDefault(x => ((FactoryLayerModel)x).Name == sourceLayer.Name);
                    if(matchLayer == null)
                        layersToAdd.Add(sourceLayer);
                }
            }

            // Layers are added before the instances, so each copied instance's layer already
            // exists in the target when it is created.
            layerHandler.AddEntities(targetDocumentEntity, layersToAdd);
            // These are the same objects read from the source handler, so their ids and positions
            // change in place before they are added to the target.
            foreach(var entity in instances)
            {
                var instnace = entity as FactoryAssetInstanceModel;
                // A fresh GUID keeps each copy's EntityId distinct from the source instance it
                // came from.
                instnace.EntityId = Guid.NewGuid().ToString();
                instnace.Position = instnace.Position * transform;
            }


            // The handler's returned entities, not the edited source objects, are what the caller
            // receives.
            return instanceHandler.AddEntities(targetDocumentEntity, instances)
                .Cast<FactoryAssetInstanceModel>()
                .ToList();
        }

        /// <summary>
        /// The handler takes the target list before the source list, the reverse of this method's
        /// parameter order.
        /// </summary>
        public IList<FactoryAssetInstanceModel> UpdateAssetInstances(object targetDocumentEntity, IList<FactoryAssetInstanceModel> sourceInstances, IList<FactoryAssetInstanceModel> targetInstances, Action progressTicker = null)
        {
            return EntityHandlerRegistry.RegistryCache["ACAD"].GetHandler(typeof(FactoryAssetInstanceModel)).UpdateEntities(targetDocumentEntity, targetInstances.Cast<FactoryEntity>().ToList<FactoryEntity>(), sourceInstances.Cast<FactoryEntity>().ToList<FactoryEntity>())
                 .Cast<FactoryAssetInstanceModel>()
                 .ToList<FactoryAssetInstanceModel>();
        }
        /// <summary>
        /// Passes the layers to the ACAD layer handler and casts the entities it returns back to
        /// layer models.
        /// </summary>
        public IList<FactoryLayerModel> AddLayers(object targetDocumentEntity, IList<FactoryLayerModel> layers)
        {
            return EntityHandlerRegistry.RegistryCache["ACAD"].GetHandler(typeof(FactoryLayerModel)).AddEntities(targetDocumentEntity, layers.Cast<FactoryEntity>().ToList<FactoryEntity>())
                .Cast<FactoryLayerModel>()
                .ToList<FactoryLayerModel>();
        }

        /// <summary>
        /// As with instances, targets go to the handler before sources.
        /// </summary>
        public IList<FactoryLayerModel> UpdateLayers(object targetDocumentEntity, IList<FactoryLayerModel> sourceLayers, IList<FactoryLayerModel> targetLayers)
        {
            return EntityHandlerRegistry.RegistryCache["ACAD"].GetHandler(typeof(FactoryLayerModel)).UpdateEntities(targetDocumentEntity, targetLayers.Cast<FactoryEntity>().ToList<FactoryEntity>(), sourceLayers.Cast<FactoryEntity>().ToList<FactoryEntity>())
                .Cast<FactoryLayerModel>()
                .ToList<FactoryLayerModel>();
        }

        /// <summary>
        /// Layers are checked for references first, and the handler deletes them only when none of
        /// the found ones is still in use.
        /// </summary>
        public void DeleteLayers(object targetDocumentEntity, IList<FactoryLayerModel> layers)
        {
            ObjectIdCollection objsToPuge = new ObjectIdCollection();
            ADSK.DatabaseServices.Database db = (ADSK.DatabaseServices.Database)targetDocumentEntity;
            // The open-close transaction is used only to look up layer ids and is closed before
            // the purge runs.
            using (Transaction tr = db.TransactionManager.StartOpenCloseTransaction())
            {
                LayerTable layerTable = (LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForRead);
                foreach (var layer in layers)
                {
                    // Names missing from the layer table are skipped, so they do not count toward
                    // the number of layers found.
                    if (!layerTable.Has(layer.LayerName))
                    {
                        //nothing to purge
                        continue;
                    }
                    objsToPuge.Add(layerTable[layer.LayerName]);
                }
            }

            // Purge keeps in the collection only the layers that nothing references. Layers are
            // removed only when every layer found is unreferenced; otherwise an exception is
            // thrown and nothing is removed.
            int layersFound = objsToPuge.Count;
            db.Purge(objsToPuge);

            // Example: three layers requested, two exist, one is still referenced: Purge leaves
            // one id, 1 is not 2, and the method throws. Only when both found layers remain does
            // the handler delete the whole requested list, including the missing name.
            if (objsToPuge.Count == layersFound)
                EntityHandlerRegistry.RegistryCache["ACAD"].GetHandler(typeof(FactoryLayerModel)).DeleteEntities(targetDocumentEntity, layers.Cast<FactoryEntity>().ToList<FactoryEntity>());
            else
                throw new FactoryDataModelException("DeleteLayers - Cannot delete layers that are in use.");
        }

        public void InferConnections(object targetDocumentEntity)
        {
        }

        /// <summary>
        /// Passes the floors to the ACAD floor handler and casts the entities it returns back to
        /// floor models.
        /// </summary>
        public IList<FactoryFloor> AddFloors(object targetDocumentEntity, IList<FactoryFloor> sourceFloors)
        {
            return EntityHandlerRegistry.RegistryCache["ACAD"].GetHandler(typeof(FactoryFloor)).AddEntities(targetDocumentEntity, sourceFloors.Cast<FactoryEntity>().ToList<FactoryEntity>())
                .Cast<FactoryFloor>()
                .ToList<FactoryFloor>();
        }

        /// <summary>
        /// Targets again go to the handler before sources.
        /// </summary>
        public IList<FactoryFloor> UpdateFloors(object targetDocumentEntity, IList<FactoryFloor> sourceFloors, IList<FactoryFloor> targetFloors)
        {
            return EntityHandlerRegistry.RegistryCache["ACAD"].GetHandler(typeof(FactoryFloor)).UpdateEntities(targetDocumentEntity, targetFloors.Cast<FactoryEntity>().ToList<FactoryEntity>(), sourceFloors.Cast<FactoryEntity>().ToList<FactoryEntity>())
                .Cast<FactoryFloor>()
                .ToList<FactoryFloor>();
        }

        /// <summary>
        /// Returns true as soon as any qualifying xref needs an update, and otherwise asks
        /// SyncManager to compare the layout model with the host drawing. A non-Database entity or
        /// a null model throws, while a drawing with no models container returns false.
        /// </summary>
        public bool NeedToUpdateFromDataModel(object documentEntity, FactoryModel factoryModel)
        {

            Database acadDatabase = documentEntity as Database;

            if (acadDatabase == null)
            {
                throw new FactoryDataModelException("documentEntity passed into AutoCADFactoryDataModelUtility.UpdateFromDataModel() routine is not an AutoCAD database.");
            }

            if (factoryModel == null)
            {
                throw new ArgumentNullException("factoryModel");
            }


            if (!FactoryDWGModel.HasModelsContainer(acadDatabase))
            {
                return false;
            }

            using (var tr = acadDatabase.TransactionManager.StartTransaction())
            {
                var bt = (BlockTable)tr.GetObject(acadDatabase.BlockTableId, OpenMode.ForRead);
                foreach (ObjectId objid in bt)
                {
                    BlockTableRecord btr = (BlockTableRecord)tr.GetObject(objid, OpenMode.ForRead);
                    // Only resolved, attached xrefs are considered; overlay references are
                    // excluded.
                    if (btr.IsResolved && btr.IsFromExternalReference && !btr.IsFromOverlayReference)
                    {
                        Database xDb = btr.GetXrefDatabase(false);
                        // Read-only xref files and xrefs that are also open as documents are
                        // skipped.
                        if (xDb != null &&
                            !(new FileInfo(xDb.Filename)).IsReadOnly &&
                                LayoutUtils.GetOpenedDocument(xDb.Filename) == null)
                        {
                            //Locking the xrefs can fail if the xref is resolved by the layout converter but not by AutoCAD's Resolution Info.
                            using (Autodesk.AutoCAD.ApplicationServices.XrefFileLock xRefLock = Autodesk.AutoCAD.ApplicationServices.XrefFileLock.LockFile(xDb.XrefBlockId))
                            {
                                // Original xref symbols are restored while the xref's own model is
                                // checked and put back to forwarding symbols afterwards, before
                                // any early return leaves the lock.
                                xDb.RestoreOriginalXrefSymbols();

                                // Get the factory model
                                FactoryModel xFactoryModel = DataManagementSystem.GetFactoryModelForLayout(xDb.Filename);

                                bool needUpdates = false;
                                if (xFactoryModel != null)
                                {
                                    // Recursion walks nested xrefs in the same way, each with its
                                    // own model.
                                    needUpdates = NeedToUpdateFromDataModel(xDb, xFactoryModel);
                                }

                                xDb.RestoreForwardingXrefSymbols();

                                if (needUpdates)
                                {
                                    // Returning here disposes the transaction without committing
                                    // it, so nothing read for the check is kept.
                                    return true;
                                }
                            }

                        }
                    }
                }

                // The walk only reads, so the transaction is aborted rather than committed.
                tr.Abort();
            }

            //proceed with update
            var layoutModel = factoryModel.GetLayoutModel();

			SyncManager syncMgt = new SyncManager();
            // The in-memory registry holding the layout model is compared with the host registry
            // holding the drawing.
            return syncMgt.NeedToUpdateDocument(layoutModel, EntityHandlerRegistry.InMemoryHandlerRegistry, documentEntity, EntityHandlerRegistry.CurrentHostHandlerRegistry);
        }

        /// <summary>
        /// Updates each writable attached xref from its own model, reloads those xrefs and then
        /// lets SyncManager sync the host drawing's entities with the layout model. Validation
        /// matches NeedToUpdateFromDataModel, and a drawing with no models container is left
        /// unchanged.
        /// </summary>
        public void UpdateFromDataModel(object documentEntity, FactoryModel factoryModel)
        {
            // Runs first, before the arguments are validated.
            WinAPI.CleanUpMessageQueue();

            Database acadDatabase = documentEntity as Database;

            if (acadDatabase == null)
            {
                throw new FactoryDataModelException("documentEntity passed into AutoCADFactoryDataModelUtility.UpdateFromDataModel() routine is not an AutoCAD database.");
            }

            if (factoryModel == null)
            {
                throw new ArgumentNullException("factoryModel");
            }


            if (!FactoryDWGModel.HasModelsContainer(acadDatabase))
            {
                return;
            }

            var syncManager = new SyncManager();


            
            // The Inventor project name is used as a file path and is applied only when it is
            // non-empty and the file exists.
            var currentInventorProject = factoryModel.GetLayoutModel().InventorProjectName;
            if (!string.IsNullOrEmpty(currentInventorProject))
            {
                if (File.Exists(currentInventorProject))
                {
                    DwgInvUtils.SetInventorProjectFile(acadDatabase, currentInventorProject);

                }
            }

            // Called before any xref or entity is synced.
            FDMSyncUtils.DownloadMissingServerFamilyAssets(factoryModel);

            ObjectIdCollection xrefsLoaded = new ObjectIdCollection();

            using (var tr = acadDatabase.TransactionManager.StartTransaction())
            {
                // The block table and each record are opened for write, unlike the read-only walk
                // in NeedToUpdateFromDataModel.
                var bt = (BlockTable)tr.GetObject(acadDatabase.BlockTableId, OpenMode.ForWrite);
                foreach (ObjectId objid in bt)
                {
                    BlockTableRecord btr = (BlockTableRecord)tr.GetObject(objid, OpenMode.ForWrite);
                    if (btr.IsResolved && btr.IsFromExternalReference && !btr.IsFromOverlayReference)
                    {
                        Database xDb = btr.GetXrefDatabase(false);
                        if (xDb != null &&
                            !(new FileInfo(xDb.Filename)).IsReadOnly &&
                                LayoutUtils.GetOpenedDocument(xDb.Filename) == null)
                        {
                            //Locking the xrefs can fail if the xref is resolved by the layout converter but not by AutoCAD's Resolution Info.
                            using (Autodesk.AutoCAD.ApplicationServices.XrefFileLock xRefLock = Autodesk.AutoCAD.ApplicationServices.XrefFileLock.LockFile(xDb.XrefBlockId))
                            {
                                xDb.RestoreOriginalXrefSymbols();

                                // Get the factory model
                                FactoryModel xFactoryModel = DataManagementSystem.GetFactoryModelForLayout(xDb.Filename);

                                if (xFactoryModel != null)
                                {
                                    // Recursion applies the same xref walk and entity sync to the
                                    // xref drawing with its own model.
                                    UpdateFromDataModel(xDb, xFactoryModel);
                                }

                                xDb.RestoreForwardingXrefSymbols();
                            }
                            // Each qualifying xref is queued for reload, even when no factory
                            // model was found for it.
                            xrefsLoaded.Add(btr.ObjectId);
                        }
                    }
                }

                // The transaction is committed before the reload, so the xrefs are reloaded only
                // after their records are closed.
                tr.Commit();
            }

            if (xrefsLoaded.Count > 0)
            {
                acadDatabase.ReloadXrefs(xrefsLoaded);
            }

            var layoutModel = factoryModel.GetLayoutModel();


            // Let sync manager take care of the rest
            syncManager.SyncEntities(layoutModel, EntityHandlerRegistry.InMemoryHandlerRegistry, documentEntity, EntityHandlerRegistry.CurrentHostHandlerRegistry);
        }

        /// <summary>
        /// Hands the drawing to LayoutUtils; a non-Database entity becomes null and is passed on
        /// unchanged.
        /// </summary>
        public void UpdateNonFactoryModel(object documentEntity, string filePath)
        {
            Database acadDatabase = documentEntity as Database;

            LayoutUtils.UpdateNonFactoryXref(acadDatabase);
        }



        /// <summary>
        /// Adds the property to the named group, creating the group as editable when no group has
        /// that invariant name, and then writes the model back and refreshes the attributes.
        /// Returns false, with nothing written, when the group already holds a property with the
        /// same invariant name.
        /// </summary>
        public bool AddAssetInstanceProperty(object InstanceHandle, string groupName, Property property)
        {
            if (InstanceHandle == null)
            {
                throw new ArgumentNullException("InstanceHandle");
            }

            if (string.IsNullOrEmpty(groupName))
            {
                throw new ArgumentNullException("groupName");
            }

            if (property == null)
            {
                throw new ArgumentNullException("property");
            }

			using (new ContextSwapper(GetContextSwappingConfiguration()))
			{
				bool result = false;

				// The model is read first, which also migrates the block's data to the latest
				// schema.
				FactoryAssetInstancePropertyModel instancePropertiesModel = GetAssetInstanceModel(InstanceHandle).InstanceProperties;
				if (instancePropertiesModel != null)
				{
					PropertyGroup propGroup = instancePropertiesModel.InstancePropertyGroups.Find((PropertyGroup n) => n.InvariantName == groupName);
					if (propGroup == null)
					{
						propGroup = new PropertyGroup();
						propGroup.InvariantName = groupName;
						propGroup.PropertySetEditable = true;
						instancePropertiesModel.InstancePropertyGroups.Add(propGroup);
					}

					// Properties are matched by invariant name only, so a property differing only
					// in display name still counts as a duplicate.
					if (!propGroup.Properties.Any((Property n) => n.InvariantName == property.InvariantName))
					{
						propGroup.AddProperty(property);
						// The handle must be a live ObjectId here, or GetInstanceObjectId throws
						// before anything is written.
						result = GetInstanceObjectId(InstanceHandle).UpdateAssetInstancePropertyModel(instancePropertiesModel);
					}
				}

				// Attributes are rebuilt only after the model write succeeds.
				if (result)
				{
					UpdatePropertyDisplayInCAD(InstanceHandle);
				}

				return result;
			}
        }


        // Computes the attachment point for the Description and Asset Tag assets for the instance. Done in block space.
        private Point3d GetInitialTextPosition(BlockTableRecord blockDef, BlockReference blockRef, AnnotationSettings annoSettings, double textHeight, Transaction transaction)
        {
            // The extents are those of the block definition, in its own units, before the
            // reference's scale is applied.
            Extents3d defExtents;

            GeometryUtils.CalcBlockTableRecordExtent(blockDef, out defExtents);

            // Compute transformed extents
            double X1 = defExtents.MinPoint.X * blockRef.ScaleFactors.X;
            // Only X and Y are scaled, and rotation is not applied, so positions are computed in
            // the reference's unrotated frame around its insertion point.
            double Y1 = defExtents.MinPoint.Y * blockRef.ScaleFactors.Y;
            double X2 = defExtents.MaxPoint.X * blockRef.ScaleFactors.X;
            double Y2 = defExtents.MaxPoint.Y * blockRef.ScaleFactors.Y;

            // Example: definition extents (-2,-1) to (4,3), scale 1, position (10,20) give a
            // centre of (11,21).
            double centerX = blockRef.Position.X + (X1 + X2) / 2;
            double centerY = blockRef.Position.Y + (Y1 + Y2) / 2;
            double Z = blockRef.Position.Z;

            //Start just below the asset.
            if (annoSettings.VerticalAlignment == AnnotationVerticalAlignment.Below)
                centerY = blockRef.Position.Y + (Y1 - (textHeight * 2.5));

            // If there are attributes, start just below all unerased attributes
            if (AnnotationUtils.CountUnerasedAttributes(blockRef) > 0)
            {
                for (int i = 0; i < blockRef.AttributeCollection.Count; i++)
                {
                    if (!blockRef.AttributeCollection[i].IsErased)
                    {
                        var attribPoint = ((AttributeReference)transaction.GetObject(blockRef.AttributeCollection[i], OpenMode.ForRead)).AlignmentPoint;
                        // On a rotated reference the attribute point is taken through the inverse
                        // scale-free transform, so it can be compared in the same unrotated frame
                        // as the centre.
                        if (blockRef.Rotation != 0.0)
                            attribPoint = TransformFromBlock(blockRef, attribPoint);

                        // The first attribute always replaces the starting Y; any later one
                        // replaces it only when lower, so the result is the lowest unerased
                        // attribute.
                        if (i == 0 || attribPoint.Y < centerY)
                            centerY = attribPoint.Y;
                    }
                }
                // The text then starts 1.3 text heights below that lowest attribute.
                centerY -= textHeight * 1.3;
            }

            return new Point3d(centerX, centerY, Z);
        }

        // Create AcDbAttributes that show all the instance properties of an asset instance in CAD
        public void UpdatePropertyDisplayInCAD(object InstanceHandle)
        {
            // A null handle is ignored; anything else is opened as a BlockReference.
            if (InstanceHandle == null)
            {
                return;
            }

            using (new ContextSwapper(GetContextSwappingConfiguration()))
            {
                // The read-only open is needed only to reach the database that starts the
                // transaction.
                BlockReference blkRef = InstanceHandle.Cast<BlockReference>(OpenMode.ForRead);
 
                using (var t = blkRef.Database.TransactionManager.StartTransaction())
                {
                    // The model is read inside this transaction, so the migration it performs is
                    // committed together with the attribute changes.
                    FactoryAssetInstancePropertyModel factoryInstancePropertyModel = GetAssetInstanceModel(InstanceHandle).InstanceProperties;

                    BlockReference blockReference = InstanceHandle.Cast<BlockReference>(OpenMode.ForWrite);
                    BlockTableRecord blockDef = blockReference.BlockTableRecord.Cast<BlockTableRecord>(OpenMode.ForRead);

                    AnnotationSettings settings = AnnotationSettings.CurrentSettings;

                    // Example: a font height that converts to 2.5 drawing units with an annotation
                    // scale of 0.5 gives a text height of 5.0.
                    double textHeight = blockReference.Database.GetTextHeightInDatabaseInsunits(settings.AnnotationFontHeightValue) / blockDef.Database.GetCurrentAnnotationScale(); ;

                    var start = GetInitialTextPosition(blockDef, blockReference, settings, textHeight, t);

                    double offsetX = start.X; //x is constant

                    // Each attribute created below moves this down by 1.3 text heights, so new
                    // attributes stack downward from the start point.
                    double offsetY = start.Y; //y changes as we add new attributes below (based on text height)
                    double offsetZ = start.Z;//Z axis is constant


                    // Checks to see if the Annotative font style exists in our blockDef. If it does, use it, otherwise use this number for the current annotation Scale.
                    // The Annotative Styles only exist at page level, so we don`t have to check to see if this proper at a block level.
                    // If we use this else can`t get it right, as we can`t scale by the Annotative!

                    bool fontExists;
                    // Whether the font exists is returned but not read here; only the style id is
                    // used.
                    ObjectId styleId = blockReference.Database.GetOrCreateAnnotationTextStyle(t, AnnotationSettings.CurrentSettings.AnnotationFontName, true, out fontExists);


                    // put existing attributes in dictionary for fast lookup
                    Dictionary<string, AttributeReference> existingAttributes = new Dictionary<string, AttributeReference>();
                    // When tags repeat, only the first unerased attribute is kept, so duplicates
                    // are neither updated nor erased by this pass.
                    foreach (ObjectId attributeId in blockReference.AttributeCollection)
                    {
                        if (!attributeId.IsErased)
                        {
                            AttributeReference ar = attributeId.Cast<AttributeReference>(OpenMode.ForRead);
                            if (!existingAttributes.ContainsKey(ar.Tag))
                            {
                                existingAttributes.Add(ar.Tag, ar);
                            }
                        }
                    }

                    // Loop through every property group and property
                    foreach (var group in factoryInstancePropertyModel.InstancePropertyGroups)
                    {
                        foreach (var property in group.Properties)
                        {
                     
                            // The tag may be a prefixed generated name, a built-in name such as
                            // AssetTag, or a prefixed fallback that the block definition already
                            // defines.
                            string attributeName = GetAttributeName(group.InvariantName, property.InvariantName,blockDef,t);

                            AttributeReference attr = null;
                            // The dictionary uses the default case-sensitive comparer, while
                            // FindMatchingDefinition compares tags ignoring case.
                            bool existingAttribute = existingAttributes.TryGetValue(attributeName, out attr);

                            // Get attribute string value with optional property name prefix.
                            string attributeString = settings.IncludePropertyName ? property.InvariantName.GetLocalizedPropertyName() + ": " + property.ValueInCurrentCulture : property.ValueInCurrentCulture;

                            //  If the (available) attribute reference ( attribute actually in the block instance (left over from an effed block or somethhing))
                            // doesn't exists then add it
                            if (null == attr && property.DisplayInCAD)
                            {
                                // If there is an attribute definition with the same tag in the block definition, use it.
                                AttributeDefinition attrDef = FindMatchingDefinition(t, blockDef, attributeName);
                                attr = new AttributeReference();

                                // An attribute copied from a definition keeps the definition's own
                                // position, so offsetY does not move for it.
                                if (attrDef != null)
                                {
                                    // If a matching attribute definition was found, set the attribute to be like it. It's transformed by the containing block reference.
                                    attr.SetAttributeFromBlock(attrDef, blockReference.BlockTransform);
                                }
                                else
                                {
                                    // Otherwise create one to match the requirments for this firl
                                    attr.Tag = attributeName;
                                    // The generated attribute is a multiline text attribute at the
                                    // computed text height.
                                    attr.IsMTextAttribute = true;

                                    // Attribute String (includes property name if that setting is checked.)
                                    attr.TextString = attributeString;
                                    attr.Height = textHeight;

                                    // Layer is determined by whether this is a built in property (like AssetTag or Descriptor), or a factory property.
                                    attr.LayerId = GetAttributeLayerId(blockReference.Database, t, attributeName, settings);

                                    // Style Id is the FACTORY_ANNOTATION_FONT Text style that has Annotative turned on,
                                    attr.TextStyleId = styleId; //this can be used for annotative scaling.

                                    // aligned all the same, middle left.
                                    attr.Justify = AttachmentPoint.MiddleLeft;

                                    Double hAdjust = 0.0;

                                    // Bounds are read before AlignmentPoint is set, so only the
                                    // width between the X extents is used.
                                    Extents3d? attExtents = attr.Bounds;
                                    if (attExtents != null)
                                    {
                                        // Grab the X axis for extents caluation
                                        Double maxX = attExtents.Value.MaxPoint.X;
                                        Double minX = attExtents.Value.MinPoint.X;

                                        // Example: for a text width of 6, Center moves the point 3
                                        // units left and Right moves it 6 units; any other
                                        // alignment leaves it at offsetX.
                                        switch (settings.HorizontalAlignment)
                                        {
                                            case AnnotationHorizontalAlignment.Center:
                                                hAdjust = (maxX - minX) / 2.0;
                                                break;
                                            case AnnotationHorizontalAlignment.Right:
                                                hAdjust = maxX - minX;
                                                break;
                                        }
                                    }

                                    attr.Rotation = blockReference.Rotation;

                                    Point3d pt = new Point3d(offsetX - hAdjust, offsetY, offsetZ);

                                    //instance is rotated, so rotation points back to normal.
                                    if (attr.Rotation != 0.0)
                                    {
                                        // The point was computed in the unrotated frame, so it is
                                        // turned about the insertion point to match the block's
                                        // rotation.
                                        pt = TransformToBlock(blockReference, pt);
                                    }

                                    attr.AlignmentPoint = pt;

                                    // Recomputes the attribute's position from its alignment point
                                    // in the block's database.
                                    attr.AdjustAlignment(blockReference.Database);

                                    offsetY -= (textHeight) * 1.3; 
                                }

                                // don't use beginUndoMark here because we are already inside a transaction and can't guarantee that other Undo Marks won't be started within this one and closed.
                                blockReference.AttributeCollection.AppendAttribute(attr);
                                // Annotative is switched off after the attribute is appended to
                                // the reference, so it stays unscaled by annotation.
                                attr.Annotative = AnnotativeStates.False;

                                t.AddNewlyCreatedDBObject(attr, true);
                            }

                            // New and existing attributes both pass through this sync, so text and
                            // visibility always follow the current model.
                            if (null != attr)
                            {
                                //Sync up the attribute if it was already there
                                attr.UpgradeOpen();

                                // Text is written only when it differs, so attributes whose value
                                // has not changed are left untouched.
                                if (attr.TextString != attributeString)
                                {
                                    attr.TextString = attributeString;

                                }

                                // A property that stops being displayed has its attribute hidden
                                // rather than erased.
                                bool inVis = !property.DisplayInCAD;
                                if (attr.Invisible != inVis)
                                {
                                    attr.Invisible = inVis;
                                }

                            }

                            // remove entry just examined.
                            if (existingAttribute)
                            {
                                // After all properties are processed, the dictionary holds only
                                // attributes that matched no property.
                                existingAttributes.Remove(attributeName);
                            }
                        }
                    }

                    // erase any attribtues we created that are no longer needed
                    foreach (AttributeReference ar in existingAttributes.Values)
                    {
                        if (IsFactoryAttribute(ar.Tag))
                        {
                            ar.UpgradeOpen();
                            ar.Erase();
                        }
                    }

                    t.Commit();

                }
            }
        }

        /// <summary>
        /// Scans every entity in the block definition and returns the first attribute definition
        /// whose tag matches ignoring case, or null when none matches.
        /// </summary>
        private static AttributeDefinition FindMatchingDefinition(Transaction transaction, BlockTableRecord blockTableRecord, string attributeName)
        {
            foreach (var objectId in blockTableRecord)
            {
                AttributeDefinition attributeDefinition = transaction.GetObject(objectId, OpenMode.ForRead) as AttributeDefinition;
                if (attributeDefinition != null)
                {
                    if (string.Compare(attributeName, attributeDefinition.Tag, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        return attributeDefinition;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Rotates a point about the insertion point with the scale-free block transform: the
        /// offset from Position is transformed and added back, so Position itself stays fixed.
        /// </summary>
        private static Point3d TransformToBlock(BlockReference blockRef, Point3d point)
        {
            Matrix3d bt = BlockTransformWithNoScale(blockRef);
            Vector3d v = (point - blockRef.Position).TransformBy(bt) + blockRef.Position.GetAsVector();
            return new Point3d(v.X, v.Y, v.Z);
        }

        /// <summary>
        /// The inverse of TransformToBlock: the offset from Position goes through the inverted
        /// scale-free transform.
        /// </summary>
        private static Point3d TransformFromBlock(BlockReference blockRef, Point3d point)
        {
            Matrix3d bt = BlockTransformWithNoScale(blockRef);
            Vector3d v = (point - blockRef.Position).TransformBy(bt.Inverse()) + blockRef.Position.GetAsVector();
            return new Point3d(v.X, v.Y, v.Z);
        }

        /// <summary>
        /// Calculate a Matrix3d from the scale-less BlockTransform.
        /// </summary>
        private static Matrix3d BlockTransformWithNoScale(BlockReference blockRef)
        {
            // get Block Scale
            Matrix3d bt = blockRef.BlockTransform;
            // Dividing each axis by its scale factor leaves unit-length axes. Example: scale X 2
            // turns an X axis of (2,0,0) into (1,0,0); a negative factor also flips the axis back.
            Vector3d xv = bt.CoordinateSystem3d.Xaxis;
            xv /= blockRef.ScaleFactors.X;

            Vector3d yv = bt.CoordinateSystem3d.Yaxis;
            yv /= blockRef.ScaleFactors.Y;

            Vector3d zv = bt.CoordinateSystem3d.Zaxis;
            zv /= blockRef.ScaleFactors.Z;

            // Create new Matrix3d from the scale-less Matrix3d
            return Matrix3d.AlignCoordinateSystem(Point3d.Origin, Vector3d.XAxis, Vector3d.YAxis, Vector3d.ZAxis,
                bt.CoordinateSystem3d.Origin, xv, yv, zv);
        }

        /// <summary>
        /// Setter installed by the context swap; the cast throws if the object is not an
        /// IStringValueConverter.
        /// </summary>
        private void SetStringEvaluator(object obj)
        {
            Host.StringValueConverter = (IStringValueConverter)obj;
        }

        private static string GetAttributeName(string groupName, string propertyName, BlockTableRecord blockDef,Transaction tx)
        {
            // Example: group "Dimensions" and property "Overall Width" give
            // "ADSKFACTORY:Dimensions.Overall_Width".
            string attributeName = string.Format("{0}{1}.{2}", FACTORY_ATTRIBUTE_TAG_PREFIX, groupName, propertyName).Replace(" ", "_");

            // These attributes are not set up on block references created by the windows block converter tool
            // if we find older style attributes then we need to use those instead
            bool hasSpecialName = false;
            // In the AssetTag and Descriptor groups the two known properties map to bare tags, and
            // the fallback check below runs for any property of these groups.
            if (groupName == "AssetTag")
            {
                if (propertyName == "Asset Tag")
                {
                    attributeName = "AssetTag";
                }
                if (propertyName == "Extended Asset Tag")
                {
                    attributeName = "AssetTagExtended";
                }
                hasSpecialName = true;
            }
            else if (groupName == "Descriptor")
            {
                if (propertyName == "Descriptor")
                {
                    attributeName = "Descriptor";
                }
                if (propertyName == "DescriptorExt")
                {
                    attributeName = "DescriptorExtended";
                }
                hasSpecialName = true;
            }

            if (hasSpecialName)
            {
                // Example: for "Asset Tag" the fallback is "ADSKFACTORY:AssetTag.AssetTag", used
                // only when the block definition has a definition with that tag.
                string fallbackAttributeName = string.Format("{0}{1}.{2}", FACTORY_ATTRIBUTE_TAG_PREFIX, groupName, attributeName);
                if (FindMatchingDefinition(tx, blockDef, fallbackAttributeName) != null)
                {
                    attributeName = fallbackAttributeName;
                }
            }

            return attributeName;
        }

        /// <summary>
        /// Example: "ADSKFACTORY:Group.Prop" and "Descriptor" are factory attributes; "descriptor"
        /// and "PARTNO" are not, since all comparisons are ordinal and case-sensitive.
        /// </summary>
        private static bool IsFactoryAttribute(string attributeTag)
        {
            return factoryAttributeTagNameMarkers.Any(marker =>
                marker == FACTORY_ATTRIBUTE_TAG_PREFIX
                    ? attributeTag.StartsWith(marker, StringComparison.Ordinal)
                    : attributeTag.Equals(marker));
        }


        // Used to search predefined attribute and create a custom attribute
        private static ObjectId GetAttributeLayerId(Database database, Transaction transaction, string attributeTag, AnnotationSettings config)
        {
            // The prefix test runs first, so a prefixed fallback such as
            // "ADSKFACTORY:AssetTag.AssetTag" goes to the properties layer, not the asset tag
            // layer.
            if (attributeTag.StartsWith(FACTORY_ATTRIBUTE_TAG_PREFIX, StringComparison.Ordinal))
            {
                return database.GetOrCreateAnnotationLayer(transaction, config.PropertiesLayer, "Properties", true);
            }
            if (attributeTag.Equals("AssetTag", StringComparison.Ordinal) || attributeTag.Equals("AssetTagExtended", StringComparison.Ordinal))
            {
                return database.GetOrCreateAnnotationLayer(transaction, config.AssetTagLayer, "AssetTag", true);
            }
            if (attributeTag.Equals("Descriptor", StringComparison.Ordinal) || attributeTag.Equals("DescriptorExtended", StringComparison.Ordinal))
            {
                return database.GetOrCreateAnnotationLayer(transaction, config.DescriptorLayer, "Descriptor", true);
            }
            // Tags matching none of the rules land on layer 0.
            return database.LayerZero;
        }

        /// <summary>
        /// Validates the arguments, wraps the single property as a one-entry group map and
        /// delegates to UpdateAssetInstanceProperties.
        /// </summary>
        public bool UpdateAssetInstanceProperty(object InstanceHandle, string groupName, Property property)
        {
            if (InstanceHandle == null)
            {
                throw new ArgumentNullException("InstanceHandle");
            }

            if (string.IsNullOrEmpty(groupName))
            {
                throw new ArgumentNullException("groupName");
            }

            if (property == null)
            {
                throw new ArgumentNullException("property");
            }

            using (new ContextSwapper(GetContextSwappingConfiguration()))
            {
                Dictionary<string, List<Property>> groupsAndProperties = new Dictionary<string, List<Property>>();
                groupsAndProperties.Add(groupName, new List<Property>() { property });

                return UpdateAssetInstanceProperties(InstanceHandle, groupsAndProperties);
            }
        }


        /// <summary>
        /// Only groups and properties that already exist on the instance are changed; unknown group
        /// or property names are skipped without error. The model is written back even when nothing
        /// matched, and that write's result is returned.
        /// </summary>
        public bool UpdateAssetInstanceProperties(object InstanceHandle, Dictionary<string, List<Property>> groupsAndProperties)
        {
            using (new ContextSwapper(GetContextSwappingConfiguration()))
            {

                if (InstanceHandle == null)
                {
                    throw new ArgumentNullException("InstanceHandle");
                }

                if (groupsAndProperties == null)
                {
                    throw new ArgumentNullException("groupsAndProperties");
                }

                // The handle is validated as a live ObjectId before layers are unlocked or the
                // model is read.
                ObjectId instanceId = GetInstanceObjectId(InstanceHandle);
                using (new UnlockDatabaseLayersUtility(instanceId.Database))
                {
                    bool result = false;

                    // Assumption, the model exists.
                    FactoryAssetInstancePropertyModel instancePropertiesModel = GetAssetInstanceModel(InstanceHandle).InstanceProperties;

                    if (instancePropertiesModel != null)
                    {
                        foreach (var groupName in groupsAndProperties.Keys)
                        {
                            var propGroup = instancePropertiesModel.GetGroup(groupName);
                            if (propGroup != null)
                            {
                                foreach (Property property in groupsAndProperties[groupName])
                                {
                                    Property prop = propGroup.Properties.FirstOrDefault((Property n) => n.InvariantName == property.InvariantName);
                                    if (prop != null)
                                    {
                                        // The incoming values are copied onto the stored property
                                        // object, so the model written below carries them.
                                        prop.CopyFrom(property, false);

                                        // Change the representation of the value such that it's always Invariant
                                        // Culture. This is necesarry to ensure that all invocations of methods on the
                                        // value do not change the behavior of our code. Some values are numeric by 
                                        // nature and we need to make sure that the value is maintained is InvariantCulture.
                                        // Care must be taken to use the correct methods and properties to acquire the 
                                        // culture specific value or else this gets lost.
                                        prop.Value = Property.ConvertToInvariantCultureRepresentation(prop.Value, prop.DataType);
                                    }
                                }
                            }
                        }

                        result = instanceId.UpdateAssetInstancePropertyModel(instancePropertiesModel);
                    }

                    // Attributes are rebuilt only after the model write succeeds.
                    if (result)
                    {
                        UpdatePropertyDisplayInCAD(InstanceHandle);
                    }

                    return result;
                }
            }
        }

        /// <summary>
        /// Removes the first property in the group whose invariant name matches; the group stays
        /// even if it becomes empty. Returns false when the group or property is not found.
        /// </summary>
        public bool DeleteAssetInstanceProperty(object InstanceHandle, string groupName, string propertyName)
        {

            if (InstanceHandle == null)
            {
                throw new ArgumentNullException("InstanceHandle");
            }

            if (string.IsNullOrEmpty(groupName))
            {
                throw new ArgumentNullException("groupName");
            }

            if (string.IsNullOrEmpty(propertyName))
            {
                throw new ArgumentNullException("propertyName");
            }

			using (new ContextSwapper(GetContextSwappingConfiguration()))
			{
				bool result = false;

				FactoryAssetInstancePropertyModel instancePropertiesModel = GetAssetInstanceModel(InstanceHandle).InstanceProperties;
				if (instancePropertiesModel != null)
				{
					PropertyGroup propGroup = instancePropertiesModel.InstancePropertyGroups.Find((PropertyGroup n) => n.InvariantName == groupName);
					if (propGroup != null)
					{
						Property prop = propGroup.Properties.FirstOrDefault((Property n) => n.InvariantName == propertyName);
						if (prop != null)
						{
							propGroup.Properties.Remove(prop);
							result = GetInstanceObjectId(InstanceHandle).UpdateAssetInstancePropertyModel(instancePropertiesModel);

							if (result)
							{
								UpdatePropertyDisplayInCAD(InstanceHandle);
							}
						}
					}
				}

				return result;
			}
        }

        /// <summary>
        /// Unboxing throws InvalidCastException when the handle is not an ObjectId; null, invalid,
        /// erased or effectively erased ids throw FactoryDataModelException.
        /// </summary>
        private ObjectId GetInstanceObjectId(object handle)
        {
            ObjectId instanceId = (ObjectId)handle;

            if (instanceId.IsNull || !instanceId.IsValid || instanceId.IsErased || instanceId.IsEffectivelyErased)
            {
                throw new FactoryDataModelException("Object passed into AutoCADFactoryDataModelUtility.GetInstanceObjectId() routine is not an valid object id.");
            }

            return instanceId;
        }

        /// <summary>
        /// Raised only through RaiseProgressChangedEvent.
        /// </summary>
        public event EventHandler<SyncProgressArgs> OnSyncProgressChanged;

        /// <summary>
        /// With no subscribers this does nothing; otherwise the handlers run on the calling thread
        /// before it returns.
        /// </summary>
        public void RaiseProgressChangedEvent(double ratio, string msg)
        {
            if (OnSyncProgressChanged != null)
            {
                SyncProgressArgs args = new SyncProgressArgs(ratio, msg);
                OnSyncProgressChanged(this, args);
            }
        }
    }

}
