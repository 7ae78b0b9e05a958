/*
 * Maps factory data-model entities (floors, layers and point clouds) onto an Inventor document by
 * implementing the base handler's add, delete, get and update hooks. Entities backed by a CAD
 * object are read and written through the Inventor APIs. Entities with no CAD counterpart live in
 * a non-CAD store: handlers read that list with GetStoredEntities, change it in memory and write
 * the whole list back with StoreEntities in the same call. Read paths merge the two sources by
 * EntityId, and when both hold the same id the CAD copy is kept.
 */
using Autodesk.Factory.Core.Data.Exceptions;
using System.Collections.Generic;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.Core.Data.FactoryDataModel.Entities;
using Autodesk.Factory.Core.DataModel;
using Inventor;
using DataModelHandlerBase = Autodesk.Factory.Core.DataModel.EntityHandlerBase<Autodesk.Factory.Core.Data.FactoryDataModel.FactoryInstance>;

using SysIOFile = System.IO.File;
using System;
using Autodesk.Factory.Common.AppData.Component;
using Autodesk.Factory.Collections;
using Autodesk.Factory.Core.FDMUtils;
using System.Runtime.InteropServices;
using System.Linq;
using Autodesk.Factory.Common.Utility;

namespace Autodesk.Factory.InventorFDMUtility.DataModel
{
    public abstract partial class InventorEntityHandlerBase<TRuntimeEntityType> : EntityHandlerBase<TRuntimeEntityType>, IEntityStorage<TRuntimeEntityType>
        where TRuntimeEntityType : FactoryEntity
    {
        #region IEntityStorage Methods

        /// <summary>
        /// Writes the given list into the non-CAD store of the assembly, keyed by the runtime
        /// entity type's name (for example "FactoryFloor"), so each entity type has its own slot.
        /// Callers in this file always pass the full stored list for the type, not just the changed
        /// entries.
        /// </summary>
        public void StoreEntities(Object nativeDocument, IList<TRuntimeEntityType> entitiesToStore)
        {
            AssemblyDocument assemblyDoc = nativeDocument as AssemblyDocument;

            // Only assembly documents are accepted, so a part or drawing document throws here even
            // though some callers only check for a generic Document.
            if (null == assemblyDoc)
            {
                throw new FactoryDataModelException(
                    "Object passed into AssetInstanceHandler.GetAllEntitiesMethod() routine is not an Inventor document.");
            }

            // The typed list is copied because an IList of a derived type cannot be passed where a
            // List<FactoryEntity> is expected; generic lists are not covariant.
            List<FactoryEntity> dataStoreEntities = new List<FactoryEntity>();
            dataStoreEntities.AddRange(entitiesToStore);
            FDM_InventorAPI.FactoryData.SetNonCADFactoryModel(assemblyDoc, dataStoreEntities, typeof(TRuntimeEntityType).Name);

            return;
        }

        #endregion
    }

    /// <summary>
    /// Floors come from two sources: the floor list kept on the CAD instances and the non-CAD
    /// store. Adding creates nothing and deleting does nothing.
    /// </summary>
    public class FloorHandler
        : InventorEntityHandlerBase<FactoryFloor>
    {
        #region DataModelHandlerBase Methods

        protected override IList<FactoryFloor> AddEntitiesMethod(object nativeDocument, IList<FactoryFloor> entitiesToAdd)
        {
            return new List<FactoryFloor>();
        }

        protected override void DeleteEntitiesMethod(Object nativeDocument, IList<FactoryFloor> entitiesToDelete)
        {
        }

        /// <summary>
        /// Merges the CAD floors with the stored floors. For example, CAD ids {A, B} and stored ids
        /// {A, C} yield A and B from CAD followed by the stored C.
        /// </summary>
        protected override IList<FactoryFloor> GetAllEntitiesMethod(Object nativeDocument)
        {
            Document doc = nativeDocument as Document;
            if (null == doc)
            {
                throw new FactoryDataModelException(
                    "FloorHandler.GetAllEntitiesMethod() - not an Inventor document.");
            }
            // Get the floors stored on the CAD instances
            List<FactoryFloor> floors = FDM_InventorAPI.FactoryData.GetFactoryFloorList(doc);

            // Add those floors that should be stored on the non CAD file
            IList<FactoryFloor> factoryNonCadFloors = GetStoredEntities(nativeDocument);

            foreach (FactoryFloor nonCADInst in factoryNonCadFloors)
            {
                // Linear search for each stored floor, so the merge costs the product of the two
                // list sizes.
                FactoryFloor cadInst = floors.Find(inst => inst.EntityId == nonCADInst.EntityId);
                // 1. if non cad has additional floor, add it...
                if (cadInst == null)
                    floors.Add(nonCADInst);

                // 2. if already existed in non CAD, ignore it... it is already from CAD
            }

            return floors;
        }

        protected override IList<FactoryFloor> GetEntitiesMethod(IList<Object> nativeEntities)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The two lists are paired by index, so updatedEntities[i] must be the new state of
        /// currentEntities[i]. The returned list holds only floors whose CAD update succeeded;
        /// floors updated only in the non-CAD store are not included in it.
        /// </summary>
        protected override IList<FactoryFloor> UpdateEntitiesMethod(Object nativeDocument, IList<FactoryFloor> currentEntities, IList<FactoryFloor> updatedEntities)
        {
            Document doc = nativeDocument as Document;
            if (null == doc)
            {
                throw new FactoryDataModelException(
                    "FloorHandler.UpdateEntitiesMethod() - not an Inventor document.");
            }

            if (currentEntities.Count != updatedEntities.Count)
            {
                throw new FactoryDataModelException(
                    "FloorHandler.UpdateEntitiesMethod() - input lists are not equal.");
            }

            IList<FactoryFloor> rtEntities = new List<FactoryFloor>();
            // Add those floors that should be stored on the non CAD file
            IList<FactoryFloor> storedFloors = GetStoredEntities(nativeDocument);

            for (int i = 0; i < currentEntities.Count; i++)
            {
                FactoryFloor current = currentEntities[i];
                FactoryFloor updated = updatedEntities[i];
                // The CAD update is tried first. Only when it reports false does the floor count
                // as non-CAD and get replaced in the stored list.
                if (FDM_InventorAPI.FactoryData.UpdateFactoryFloor(updated, current))
                {
                    rtEntities.Add(updated);
                    continue;
                }
                 
                // IndexOf matches by the FactoryFloor's equality. A floor that neither updates in
                // CAD nor matches a stored entry is left unchanged and is not reported.
                int pos = storedFloors.IndexOf(current);
                if (pos >= 0)
                    storedFloors[pos] = updated;
            }

            // The stored list is written back even when no entry changed, and this throws if the
            // document is not an assembly.
            StoreEntities(doc, storedFloors);

            return rtEntities;
        }
        #endregion
    }

    /// <summary>
    /// Layers are handled only through the Inventor layer API. Nothing is read from or written to
    /// the non-CAD store.
    /// </summary>
    public class LayerHandler
        : InventorEntityHandlerBase<FactoryLayerModel>
    {
        #region DataModelHandlerBase Methods

        protected override IList<FactoryLayerModel> AddEntitiesMethod(Object nativeDocument, IList<FactoryLayerModel> entitiesToAdd)
        {
            Document doc = nativeDocument as Document;
            if (null == doc)
            {
                throw new FactoryDataModelException(
                    "LayerHandler.AddEntitiesMethod() - not an Inventor document.");
            }

            IList<FactoryLayerModel> entityList = new List<FactoryLayerModel>();

            // Only layers that AddFactoryLayer accepts are returned, keeping their input order, so
            // the result can be shorter than the input.
            foreach (FactoryLayerModel layerToAdd in entitiesToAdd)
            {
                if (FDM_InventorAPI.FactoryData.AddFactoryLayer(doc, layerToAdd))
                {
                    entityList.Add(layerToAdd);
                }
            }

            return entityList;
        }

        protected override void DeleteEntitiesMethod(Object nativeDocument, IList<FactoryLayerModel> entitiesToDelete)
        {
            Document doc = nativeDocument as Document;
            if (null == doc)
            {
                throw new FactoryDataModelException(
                    "LayerHandler.DeleteEntitiesMethod() - not an Inventor document.");
            }

            // Deletion is driven by each layer object alone. The document is validated above but
            // is not passed to the delete call, and its result is not checked.
            foreach (FactoryLayerModel layerToDelete in entitiesToDelete)
            {
                FDM_InventorAPI.FactoryData.DeleteFactoryLayer(layerToDelete);
            }
        }

        protected override IList<FactoryLayerModel> GetAllEntitiesMethod(Object nativeDocument)
        {
            Document doc = nativeDocument as Document;
            if (null == doc)
            {
                throw new FactoryDataModelException(
                    "LayerHandler.GetAllEntitiesMethod() - not an Inventor document.");
            }

            return FDM_InventorAPI.FactoryData.GetLayoutFactoryLayersList(doc);
        }

        protected override IList<FactoryLayerModel> GetEntitiesMethod(IList<Object> nativeEntities)
        {
            throw new NotSupportedException();
        }

        protected override IList<FactoryLayerModel> UpdateEntitiesMethod(Object nativeDocument, IList<FactoryLayerModel> currentEntities, IList<FactoryLayerModel> updatedEntities)
        {
            Document doc = nativeDocument as Document;
            if (null == doc)
            {
                throw new FactoryDataModelException(
                    "LayerHandler.UpdateEntitiesMethod() - not an Inventor document.");
            }

            if (currentEntities.Count != updatedEntities.Count)
            {
                throw new FactoryDataModelException(
                    "LayerHandler.UpdateEntitiesMethod() - input lists are not equal.");
            }

            IList<FactoryLayerModel> entityList = new List<FactoryLayerModel>();

            // Pairs current and updated layers by index. A layer whose CAD update returns false is
            // left out of the result.
            for (int i = 0; i < currentEntities.Count; i++)
            {
                FactoryLayerModel current = currentEntities[i];
                FactoryLayerModel updated = updatedEntities[i];
                if (FDM_InventorAPI.FactoryData.UpdateFactoryLayer(updated, current))
                {
                    entityList.Add(updated);
                }
            }

            return entityList;
        }

      

        #endregion
    }

    /// <summary>
    /// Point clouds are either ReCap point clouds inside the assembly or stored non-CAD entries. A
    /// stored entry keeps an entity whose source file could not be loaded.
    /// </summary>
    public class PointCloudHandler
        : InventorEntityHandlerBase<PointCloudEntity>
    {
        protected override IList<PointCloudEntity> GetAllEntitiesMethod(Object nativeDocument)
        {
            AssemblyDocument assemblyDoc = nativeDocument as AssemblyDocument;

            if (null == assemblyDoc)
            {
                throw new FactoryDataModelException(
                    "Object passed into PointCloudHandler.GetAllEntitiesMethod() routine is not an Inventor document.");
            }

            List<PointCloudEntity> factoryPointClouds = new List<PointCloudEntity>();


            // PointClouds may be null. In that case only stored entries are returned.
            PointClouds invPointClouds = assemblyDoc.ComponentDefinition.PointClouds;
            if (null != invPointClouds)
            {
                foreach (PointCloud pointCloud in invPointClouds)
                {
                    // Point clouds that are not ReCap point clouds are skipped entirely. They
                    // appear neither in the result nor in the merge.
                    if (PointCloudUtils.IsReCapPointCloud(pointCloud))
                    {
                        factoryPointClouds.Add(CreatePointCloudEntity(pointCloud));
                    }
                }
            }

            // Add those point clouds that are stored on the non CAD file
            IList<PointCloudEntity> nonCADPointClouds = GetStoredEntities(assemblyDoc);

            foreach (PointCloudEntity nonCADInst in nonCADPointClouds)
            {
                // A stored entry is added only when no CAD point cloud already carries its
                // EntityId, so the CAD copy wins on a clash.
                PointCloudEntity findInst = factoryPointClouds.Find(inst => inst.EntityId == nonCADInst.EntityId);
                // 1. if non cad has additional point cloud, add it...
                if (findInst == null)
                {
                    factoryPointClouds.Add(nonCADInst);
                }
            }

            return factoryPointClouds;
        }

        /// <summary>
        /// Input objects that are not ReCap PointCloud objects are dropped without error, so the
        /// result can be shorter than the input and is not index-aligned with it.
        /// </summary>
        protected override IList<PointCloudEntity> GetEntitiesMethod(IList<Object> nativeEntities)
        {
            List<PointCloudEntity> pointCloudEntities = new List<PointCloudEntity>();

            foreach (Object nativeEntity in nativeEntities)
            {
                PointCloud pointCloud = nativeEntity as PointCloud;
                if(null != pointCloud && PointCloudUtils.IsReCapPointCloud(pointCloud))
                {
                    pointCloudEntities.Add(CreatePointCloudEntity(pointCloud));
                }
            }
            return pointCloudEntities;
        }

        /// <summary>
        /// Each entity with an existing source file is created as a real point cloud in the
        /// assembly. If the file is missing or creation returns null, the entity goes into the
        /// non-CAD store instead.
        /// </summary>
        protected override IList<PointCloudEntity> AddEntitiesMethod(Object nativeDocument, IList<PointCloudEntity> entitiesToAdd)
        {
            AssemblyDocument assemblyDoc = nativeDocument as AssemblyDocument;

            if (null == assemblyDoc)
            {
                throw new FactoryDataModelException(
                    "Object passed into PointCloudHandler.GetAllEntitiesMethod() routine is not an Inventor document.");
            }

            PointClouds invPointClouds = assemblyDoc.ComponentDefinition.PointClouds;
            if (null == invPointClouds)
            {
                throw new FactoryDataModelException(
                    "Cannot get point clouds in PointCloudHandler.GetAllEntitiesMethod().");
            }

            // The application is needed to build an Inventor Matrix from the entity's Position.
            Application app = assemblyDoc.ComponentDefinition.Application as Application;
            if (null == app)
            {
                throw new FactoryDataModelException(
                    "Cannot get Inventor application in PointCloudHandler.GetAllEntitiesMethod().");
            }
            List<PointCloudEntity> instList = new List<PointCloudEntity>();
            // Point clouds that are stored on the non CAD file
            IList<PointCloudEntity> nonCadPointClouds = GetStoredEntities(assemblyDoc);

            foreach (PointCloudEntity entity in entitiesToAdd)
            {
                // An entity with no path is neither created nor stored, so it is lost from both
                // the result and the store.
                if (String.IsNullOrEmpty(entity.FullPath))
                    // This PTC doesn't point to an exist PTS file, therefore, we can't newly create instance
                {
                    continue;
                }

                if (SysIOFile.Exists(entity.FullPath))
                {
                    Matrix transform = FDMSyncUtils.ConvertMatrix3DToMatrix(app, entity.Position);

                    // Type.Missing fills the optional trailing argument of the Add call.
                    PointCloud oInstance = invPointClouds.Add(entity.FullPath, transform, entity.Scale, Type.Missing);
                    // A null result falls through to storing the entity as non-CAD.
                    if (null != oInstance)
                    {
                        // This overwrites the scale passed to Add with entity.Scale divided by
                        // UnitsFactor and pushes visibility, density and metadata onto the new
                        // point cloud.
                        UpdatePointCloudEntity(oInstance, entity);
                        // The copy carries the new native object. Entities that were only stored
                        // are not returned, so callers see just the point clouds created in CAD.
                        instList.Add(new PointCloudEntity(entity){NativeObject = oInstance});
                        continue;
                    }
                }

                nonCadPointClouds.Add(entity);
            }

            // The store is rewritten even when every entity became a CAD point cloud.
            StoreEntities(assemblyDoc, nonCadPointClouds);

            return instList;

        }

        /// <summary>
        /// Entities with a native PointCloud are deleted from the assembly. The others are removed
        /// from the stored list by EntityId. The document type is not checked here, so a
        /// non-assembly fails only at the final StoreEntities call, after any CAD deletions have
        /// already happened.
        /// </summary>
        protected override void DeleteEntitiesMethod(Object nativeDocument, IList<PointCloudEntity> entitiesToDelete)
        {
            // Point clouds that are stored on the non CAD file
            IList<PointCloudEntity> nonCADPointClouds = GetStoredEntities(nativeDocument);
            foreach (var pointCloudEntity in entitiesToDelete)
            {
                var invPointCloud = pointCloudEntity.NativeObject as PointCloud;
                if (null != invPointCloud)
                {
                    invPointCloud.Delete(false); // ReCap PC, this works
                }
                else
                {
                    // Only the first stored match is removed, so any duplicate EntityId entries
                    // remain.
                    var instToDelete = nonCADPointClouds.FirstOrDefault(inst => inst.EntityId == pointCloudEntity.EntityId);
                    if (null != instToDelete)
                    {
                        nonCADPointClouds.Remove(instToDelete);
                    }
                }
            } 
            StoreEntities(nativeDocument, nonCADPointClouds);

        }

        /// <summary>
        /// Unlike the floor and layer handlers, updates are matched by EntityId rather than by
        /// index. A current entity with no matching update is skipped, and if ids repeat the first
        /// match wins.
        /// </summary>
        protected override IList<PointCloudEntity> UpdateEntitiesMethod(Object nativeDocument, IList<PointCloudEntity> currentEntities, IList<PointCloudEntity> updatedEntities)
        {
            AssemblyDocument assemblyDoc = nativeDocument as AssemblyDocument;

            if (null == assemblyDoc)
            {
                throw new FactoryDataModelException(
                    "Object passed into PointCloudHandler.GetAllEntitiesMethod() routine is not an Inventor document.");
            }

            Application app = assemblyDoc.ComponentDefinition.Application as Application;
            if (null == app)
            {
                throw new FactoryDataModelException(
                    "Cannot get Inventor application in PointCloudHandler.GetAllEntitiesMethod().");
            }

            // Point clouds that are stored on the non CAD file
            IList<PointCloudEntity> nonCADPointClouds = GetStoredEntities(nativeDocument);
            List<PointCloudEntity> rtEntities = new List<PointCloudEntity>();
            foreach (var currentEntity in currentEntities)
            {
                var updatedEntity = updatedEntities.FirstOrDefault(x => x.EntityId == currentEntity.EntityId);
                if (updatedEntity == null)
                {
                    continue;
                }
                var invPointCloud = currentEntity.NativeObject as PointCloud;
                if (null != invPointCloud)
                {
                    // Scale is set here and then set again inside UpdatePointCloudEntity, so the
                    // final value is updated.Scale / UnitsFactor.
                    invPointCloud.Transform = FDMSyncUtils.ConvertMatrix3DToMatrix(app, updatedEntity.Position);
                    invPointCloud.Scale = updatedEntity.Scale;
                    UpdatePointCloudEntity(invPointCloud, updatedEntity);
                    rtEntities.Add(new PointCloudEntity(updatedEntity) { NativeObject = invPointCloud });
                }
                else
                {
                    // IndexOf finds the stored entry of the same EntityId (entity equality).
                    int pos = nonCADPointClouds.IndexOf(currentEntity);
                    // A non-CAD entity missing from the store is skipped and left out of the
                    // result.
                    if (pos >= 0)
                    {
                        nonCADPointClouds[pos] = updatedEntity;
                        rtEntities.Add(updatedEntity);
                    }
                }
            }
            StoreEntities(assemblyDoc, nonCADPointClouds);
            // The updated entities are returned.
            return rtEntities;
        }

        /// <summary>
        /// Builds an entity from a live ReCap point cloud. The factory id is read from the point
        /// cloud's metadata rather than from Inventor.
        /// </summary>
        private static PointCloudEntity CreatePointCloudEntity(PointCloud invPointCloud)
        {
            // Get the ReCap PTC meta data, in order to obtain the factory level id, we need this. 
            PointCloudObject pc = new PointCloudObject(invPointCloud);
            pc.Read(false);
            // When no id is present, a new GUID is generated and written back, so later reads
            // return the same EntityId instead of a fresh one each time.
            if (String.IsNullOrEmpty(pc.Id))
            {
                pc.Id = Guid.NewGuid().ToString();
                pc.Write();
            }
            // A missing layer name defaults to "0".
            string layerName = String.IsNullOrEmpty(pc.LayerName) ? "0" : pc.LayerName;
            // Scale is stored in factory units as Inventor scale times UnitsFactor. For example, a
            // scale of 1 with UnitsFactor 2.54 gives 2.54, and UpdatePointCloudEntity divides back
            // to 1.
            PointCloudEntity ptc =
                    new PointCloudEntity()
                    {
                        EntityId = pc.Id,
                        Name = invPointCloud.Name,
                        FullPath = invPointCloud.SourceFullFileName,
                        LayerName = layerName,
                        Visible = invPointCloud.Visible,
                        Scale = invPointCloud.Scale * invPointCloud.UnitsFactor,
                        Density = invPointCloud.Density,
                        NativeObject = invPointCloud
                    };

            ptc.Position = FDMSyncUtils.ConvertMatrixToMatrix3D(invPointCloud.Transform);
            // regionOrScans refers to the entity's own dictionary, so the Add calls below fill
            // RegionScanVisibility directly. Regions and scans share one dictionary keyed by
            // InternalName.
            SerializableDictionary<string, bool> regionOrScans = ptc.RegionScanVisibility;
            foreach (PointCloudRegion region in invPointCloud.Regions)
            {
                bool vis = true;
                // If reading Visible raises a COMException, the region still gets an entry and is
                // treated as visible.
                try
                {
                    vis = region.Visible;
                }
                catch (COMException)
                {
                }
                regionOrScans.Add(region.InternalName, vis);
            }
            foreach (PointCloudScan scan in invPointCloud.Scans)
            {
                bool vis = true;
                // Same fallback as for regions: an unreadable scan visibility is recorded as true.
                try
                {
                    vis = scan.Visible;
                }
                catch (COMException)
                {
                }
                regionOrScans.Add(scan.InternalName, vis);
            }
            return ptc;
        }

        /// <summary>
        /// Pushes an entity's state onto a point cloud, the reverse of CreatePointCloudEntity. It
        /// then rewrites the metadata so the point cloud keeps the entity's id, layer and display
        /// settings.
        /// </summary>
        private static void UpdatePointCloudEntity(PointCloud invPointCloud, PointCloudEntity entity)
        {
            invPointCloud.Visible = entity.Visible;
            // Divides by UnitsFactor to turn the factory-unit scale back into Inventor's own
            // scale.
            invPointCloud.Scale = entity.Scale / invPointCloud.UnitsFactor;
            SerializableDictionary<string, bool> regionOrScans = entity.RegionScanVisibility;
            foreach (PointCloudRegion region in invPointCloud.Regions)
            {
                // Only regions named in the dictionary change visibility. All others keep their
                // current state.
                if (regionOrScans.ContainsKey(region.InternalName))
                    region.Visible = regionOrScans[region.InternalName];
            }
            foreach (PointCloudScan scan in invPointCloud.Scans)
            {
                if (regionOrScans.ContainsKey(scan.InternalName))
                    scan.Visible = regionOrScans[scan.InternalName];
            }

            invPointCloud.Density = entity.Density;
            // The metadata object is built from the entity's values without reading the existing
            // metadata first, and Write then persists those values on the point cloud.
            PointCloudObject ptc = new PointCloudObject(invPointCloud){ Id = entity.EntityId, LayerName = entity.LayerName, ColorScheme = entity.ColorScheme, Stylization = entity.Stylization, IntensityGradient = entity.IntensityGradient };
            ptc.Write();

        }
    }
}
