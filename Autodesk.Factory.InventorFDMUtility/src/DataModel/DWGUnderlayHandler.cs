/*
 * Keeps DWG underlays of an Inventor assembly in step with DWGUnderlayEntity objects; an underlay
 * is either an imported DWG component or an entry in a list stored with the document. Each
 * component carries its entity id in a string attribute, and a new GUID is written when none is
 * found, so a component keeps one id across reads. CreateDWGUnderlayEntity reads a component into
 * an entity, and UpdateDWGUnderlay writes position, visibility and crop back, converting crop
 * corners between assembly and underlay-local space. The add, delete and update overrides pass the
 * stored list to StoreEntities after their loops.
 */
using Autodesk.Factory.Core.Data.Exceptions;
using Autodesk.Factory.Core.Data.FactoryDataModel.Entities;
using Autodesk.Factory.Core.FDMUtils;
using Inventor;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Media.Media3D;


namespace Autodesk.Factory.InventorFDMUtility.DataModel
{
    public class DWGUnderlayHandler : InventorEntityHandlerBase<DWGUnderlayEntity>
    {
        /// <summary>
        /// The attribute set name associates with this add-in.
        /// </summary>
        private const string UserAddedFileSetName = "Autodesk_Factory_UserAddedFile";
        /// <summary>
        /// Attribute inside the set above that holds the entity id string.
        /// </summary>
        private const string UserAddedFileEntityId = "EntityID";
        /// <summary>
        /// Presence of this attribute name alone marks an underlay as managed; IsManaged ignores
        /// its value, and such underlays are left out of GetAllEntitiesMethod.
        /// </summary>
        private const string UserAddedFileManagedDwg = "ManagedDwg";

        #region Overrides of InventorEntityHandlerBase<DWGUnderlayEntity>
        /// <summary>
        /// Imports each entity whose file exists as a DWG component and returns entities rebuilt
        /// from those components. Entities with an empty or missing path are neither imported,
        /// stored nor returned. An entity whose file exists but cannot be imported goes to the
        /// stored list instead.
        /// </summary>
        protected override IList<DWGUnderlayEntity> AddEntitiesMethod(object nativeDocument, IList<DWGUnderlayEntity> entitiesToAdd)
        {
            AssemblyDocument assembly = nativeDocument as AssemblyDocument;
            if (assembly == null)
                throw new FactoryDataModelException("DWGUnderlayHandler.AddEntitiesMethod() - not an assembly document.");

            List<DWGUnderlayEntity> addedInstances = new List<DWGUnderlayEntity>();
            IList<DWGUnderlayEntity> nonCADInstances = GetStoredEntities(assembly);
            foreach (DWGUnderlayEntity entity in entitiesToAdd)
            {
                if (string.IsNullOrEmpty(entity.FullPath) || !System.IO.File.Exists(entity.FullPath))
                    continue;

                if (string.IsNullOrWhiteSpace(entity.EntityId))
                {
                    // The GUID is written onto the caller's entity, so the caller sees the id
                    // chosen here.
                    entity.EntityId = Guid.NewGuid().ToString();
                }

                AssemblyComponentDefinition assemblyDef = assembly.ComponentDefinition;
                ImportedComponentDefinition importedDef = null;
                try
                {
                    // Any exception leaves importedDef null, which sends the entity to the stored
                    // list below instead of stopping the batch.
                    importedDef = assemblyDef.ImportedComponents.CreateDefinition(entity.FullPath);
                }
                catch (Exception)
                {
                }
                if (importedDef != null)
                {
                    ImportedComponent underlay = assemblyDef.ImportedComponents.Add(importedDef);
                    // The id attribute is set before CreateDWGUnderlayEntity runs, so that call
                    // reads this id back rather than generating another GUID. The casts throw
                    // InvalidCastException if the added component is not a DWG component.
                    SetFactoryData((ImportedDWGComponent)underlay, entity.EntityId);
                    UpdateDWGUnderlay((ImportedDWGComponent)underlay, entity);

                    addedInstances.Add(CreateDWGUnderlayEntity((ImportedDWGComponent)underlay));
                }
                else                
                {
                    nonCADInstances.Add(entity);
                }
            }

            StoreEntities(assembly, nonCADInstances);

            return addedInstances;
        }

        /// <summary>
        /// Deletes the component when an entity holds one, otherwise removes the stored entry with
        /// the same EntityId; unmatched ids are ignored. The cast passes a null NativeObject
        /// through but throws for a non-null object of another type.
        /// </summary>
        protected override void DeleteEntitiesMethod(object nativeDocument, IList<DWGUnderlayEntity> entitiesToDelete)
        {
            AssemblyDocument assembly = nativeDocument as AssemblyDocument;
            if (assembly == null)
                throw new FactoryDataModelException("DWGUnderlayHandler.DeleteEntitiesMethod() - not an assembly document.");

            IList<DWGUnderlayEntity> nonCADInstances = GetStoredEntities(nativeDocument);
            foreach (DWGUnderlayEntity entity in entitiesToDelete)
            {
                ImportedDWGComponent dwgUnderlay = (ImportedDWGComponent)entity.NativeObject;
                if (dwgUnderlay != null)
                    dwgUnderlay.Delete();
                else
                {
                    DWGUnderlayEntity underlayDefinition = nonCADInstances.FirstOrDefault(inst => inst.EntityId == entity.EntityId);
                    if (underlayDefinition != null)
                    {
                        nonCADInstances.Remove(underlayDefinition);
                    }
                }
            }

            StoreEntities(assembly, nonCADInstances);
        }

        /// <summary>
        /// Lists underlays from the assembly's imported components, then appends stored entries
        /// whose EntityId is not already listed. Because CreateDWGUnderlayEntity writes a new id
        /// attribute when a component has none, this read can change the document.
        /// </summary>
        protected override IList<DWGUnderlayEntity> GetAllEntitiesMethod(object nativeDocument)
        {
            AssemblyDocument assembly = nativeDocument as AssemblyDocument;
            if (assembly == null)
                throw new FactoryDataModelException("DWGUnderlayHandler.GetAllEntitiesMethod() - not an Inventor assembly document.");

            string assemblyPath = assembly.FullFileName;
            AssemblyComponentDefinition assemblyDef = assembly.ComponentDefinition;
            List<DWGUnderlayEntity> dwgUnderlayDefs = new List<DWGUnderlayEntity>();
            foreach (ImportedComponent importedComponent in assemblyDef.ImportedComponents)
            {
                ImportedDWGComponent dwgUnderlay = importedComponent as ImportedDWGComponent;
                if (dwgUnderlay != null)
                {
                    string sourceFile = dwgUnderlay.Definition.FullFileName;
                    // Only base names are compared: Plant.dwg imported into Plant.iam counts as
                    // the same file whatever the folders, so that underlay is skipped.
                    bool dwgFileIsEqualToAssemblyFile = IsSameFile(sourceFile, assemblyPath);
                    // dwg file == assembly file? then skip
                    if (dwgFileIsEqualToAssemblyFile == false)
                    {
                        // "managed" dwg file? then also skip
                        if (IsManaged(dwgUnderlay) == false)
                        {
                            dwgUnderlayDefs.Add(CreateDWGUnderlayEntity(dwgUnderlay));
                        }
                    }
                }
            }

            // We also need to get non-CAD entities stored in the document.
            IList<DWGUnderlayEntity> nonCADInstances = GetStoredEntities(nativeDocument);
            foreach (DWGUnderlayEntity nonCADInst in nonCADInstances)
            {
                if (dwgUnderlayDefs.Find(inst => inst.EntityId == nonCADInst.EntityId) == null)
                    dwgUnderlayDefs.Add(nonCADInst);
            }

            return dwgUnderlayDefs;
        }

        /// <summary>
        /// Each object is cast directly, so an element that is not an ImportedDWGComponent throws
        /// InvalidCastException, and a null element passes the cast but fails inside
        /// CreateDWGUnderlayEntity. A null list throws at Any().
        /// </summary>
        protected override IList<DWGUnderlayEntity> GetEntitiesMethod(IList<object> nativeEntities)
        {
            List<DWGUnderlayEntity> dwgUnderlayDefs = new List<DWGUnderlayEntity>();
            if (nativeEntities.Any() == false)
                return dwgUnderlayDefs;

            foreach (object nativeEntity in nativeEntities)
            {
                ImportedDWGComponent dwgUnderlay = (ImportedDWGComponent)nativeEntity;
                dwgUnderlayDefs.Add(CreateDWGUnderlayEntity(dwgUnderlay));
            }

            return dwgUnderlayDefs;
        }

        /// <summary>
        /// Pairs entities by index, not by EntityId, hence the equal-length check:
        /// currentEntities[2] is updated from updatedEntities[2]. Components are changed in place
        /// and the result is rebuilt from them by GetEntitiesMethod, so stored entries are never
        /// returned. An updated stored entity whose current entity is not found by IndexOf is not
        /// added.
        /// </summary>
        protected override IList<DWGUnderlayEntity> UpdateEntitiesMethod(object nativeDocument, IList<DWGUnderlayEntity> currentEntities, IList<DWGUnderlayEntity> updatedEntities)
        {
            AssemblyDocument assembly = nativeDocument as AssemblyDocument;
            if (assembly == null)
                throw new FactoryDataModelException("DWGUnderlayHandler.UpdateEntitiesMethod() - not an assembly document.");
            if (currentEntities.Count != updatedEntities.Count)
                throw new FactoryDataModelException("DWGUnderlayHandler.UpdateEntitiesMethod - currentEntities and updateEntities lists should be the same size.");

            List<object> nativeOccurrences = new List<object>();
            IList<DWGUnderlayEntity> nonCADInstances = GetStoredEntities(nativeDocument);
            for (int i = 0; i < currentEntities.Count; ++i)
            {
                DWGUnderlayEntity currentEntity = currentEntities[i];
                DWGUnderlayEntity updatedEntity = updatedEntities[i];

                // A null NativeObject casts to null and takes the stored-list branch.
                ImportedDWGComponent dwgUnderlay = (ImportedDWGComponent)currentEntity.NativeObject;
                if (dwgUnderlay != null)
                {
                    UpdateDWGUnderlay(dwgUnderlay, updatedEntity);
                    nativeOccurrences.Add(dwgUnderlay);
                }
                else
                {
                    int changeIndex = nonCADInstances.IndexOf(currentEntity);
                    if (changeIndex >= 0)
                        nonCADInstances[changeIndex] = updatedEntity;
                }
            }

            StoreEntities(assembly, nonCADInstances);
            return GetEntitiesMethod(nativeOccurrences);
        }
        #endregion

        #region Inventor utility methods
        /// <summary>
        /// Builds an entity from a component's current state: id from the attribute, path and
        /// position from the definition, visibility from the component, layer fixed to "0". The
        /// application object is needed for TransientGeometry, so a component without one throws.
        /// </summary>
        private static DWGUnderlayEntity CreateDWGUnderlayEntity(ImportedDWGComponent dwgUnderlay)
        {
            Inventor.Application app = dwgUnderlay.Application as Inventor.Application;
            if (app == null)
                throw new FactoryDataModelException("DWGUnderlayHandler.CreateDWGUnderlayEntity() - null application.");

            // entity id: when uploading dwg underlay, factory design utility gives us new guid to associate the underlay with cloud model.
            // factory design utility generates new guid and sets that value on FactoryDataModel.Entities.DWGUnderlayEntity.EntityId
            // we need to save this guid value and check if we need to create (first upload) or replace (subsequent change of the same underlay)
            string entityId = GetFactoryData(dwgUnderlay);
            // A blank or missing id gets a new GUID that is written back, so the next read of this
            // component returns the same id.
            if (string.IsNullOrWhiteSpace(entityId))
            {
                entityId = Guid.NewGuid().ToString();
                SetFactoryData(dwgUnderlay, entityId);
            }

            ImportedDWGComponentDefinition def = (ImportedDWGComponentDefinition)dwgUnderlay.Definition;
            DWGUnderlayEntity underlayDefinition = new DWGUnderlayEntity
            {
                EntityId = entityId,
                FullPath = def.FullFileName,
                LayerName = "0",
                NativeObject = dwgUnderlay,
                Position = FDMSyncUtils.ConvertMatrixToMatrix3D(def.Transformation),
                Visible = dwgUnderlay.Visible,
                IsCropped = false
            };
            // The crop is a 2D box in the underlay's own plane. Its corners are placed at z = 0
            // and moved into assembly space by the definition transformation. A rotation can leave
            // MinCrop with larger coordinates than MaxCrop, e.g. 180 degrees maps (1, 1) to (-1,
            // -1).
            Box2d crop = dwgUnderlay.Crop;
            if (crop != null)
            {
                ImportedDWGComponentDefinition dwgUnderdefinition = (ImportedDWGComponentDefinition)dwgUnderlay.Definition;
                Matrix transformationMatrix = dwgUnderdefinition.Transformation;

                Point cropMinPoint = app.TransientGeometry.CreatePoint(crop.MinPoint.X, crop.MinPoint.Y, 0);
                Point cropMaxPoint = app.TransientGeometry.CreatePoint(crop.MaxPoint.X, crop.MaxPoint.Y, 0);
                cropMinPoint.TransformBy(transformationMatrix);
                cropMaxPoint.TransformBy(transformationMatrix);

                underlayDefinition.MinCrop = new Point3D(cropMinPoint.X, cropMinPoint.Y, cropMinPoint.Z);
                underlayDefinition.MaxCrop = new Point3D(cropMaxPoint.X, cropMaxPoint.Y, cropMaxPoint.Z);
                underlayDefinition.IsCropped = true;
            }

            return underlayDefinition;
        }

        /// <summary>
        /// The transformation is set first and the crop step reads it back, so crop corners are
        /// converted with the new position. This inverts CreateDWGUnderlayEntity: with a
        /// translation of (10, 5, 0), a MaxCrop of (30, 25, 0) maps to local (20, 20), and an
        /// origin work point at (2, 1) yields the box corner (18, 19).
        /// </summary>
        private void UpdateDWGUnderlay(ImportedDWGComponent dwgUnderlay, DWGUnderlayEntity underlayEntity)
        {
            Inventor.Application app = dwgUnderlay.Application as Inventor.Application;
            if (app == null)
                throw new FactoryDataModelException("DWGUnderlayHandler.UpdateDWGUnderlay() - null application.");

            ImportedDWGComponentDefinition dwgUnderdefinition = (ImportedDWGComponentDefinition)dwgUnderlay.Definition;
            dwgUnderdefinition.Transformation = FDMSyncUtils.ConvertMatrix3DToMatrix(app, underlayEntity.Position);

            // Assigned only when it differs, leaving the component untouched otherwise.
            if (dwgUnderlay.Visible != underlayEntity.Visible)
                dwgUnderlay.Visible = underlayEntity.Visible;

            if (underlayEntity.IsCropped == false)
            {
                // remove crop if crop exists
                if (dwgUnderlay.Crop != null)
                    dwgUnderlay.Crop = null;
            }
            else
            {
                // apply crop
                ImportedDWGComponentDefinition cropDefinition = (ImportedDWGComponentDefinition)dwgUnderlay.Definition;
                Matrix invTransformationMatrix = cropDefinition.Transformation;
                invTransformationMatrix.Invert();

                // Origin stays (0, 0) when the component's Origin is not a WorkPoint; otherwise
                // the crop corners are shifted by its X and Y.
                double originX = 0;
                double originY = 0;
                WorkPoint dwgOrigin = dwgUnderlay.Origin as WorkPoint;
                if (dwgOrigin != null)
                {
                    originX = dwgOrigin.Point.X;
                    originY = dwgOrigin.Point.Y;
                }

                Point cropMinPoint = app.TransientGeometry.CreatePoint(underlayEntity.MinCrop.X, underlayEntity.MinCrop.Y, underlayEntity.MinCrop.Z);
                Point cropMaxPoint = app.TransientGeometry.CreatePoint(underlayEntity.MaxCrop.X, underlayEntity.MaxCrop.Y, underlayEntity.MaxCrop.Z);
                cropMinPoint.TransformBy(invTransformationMatrix);
                cropMaxPoint.TransformBy(invTransformationMatrix);
                // Z is dropped after the inverse transform; only X and Y, less the origin, form
                // the 2D box.
                Point2d minPoint = app.TransientGeometry.CreatePoint2d(cropMinPoint.X - originX, cropMinPoint.Y - originY);
                Point2d maxPoint = app.TransientGeometry.CreatePoint2d(cropMaxPoint.X - originX, cropMaxPoint.Y - originY);

                Box2d crop = app.TransientGeometry.CreateBox2d();
                crop.MinPoint = minPoint;
                crop.MaxPoint = maxPoint;

                if (dwgUnderlay.Crop != null)
                {
                    // remove existing crop, if crop is changed
                    Box2d curCrop = dwgUnderlay.Crop;
                    // Exact floating point comparison: the box is reapplied unless each value
                    // matches exactly. Both boxes are in the underlay's local space.
                    if (curCrop.MaxPoint.X == crop.MaxPoint.X && curCrop.MaxPoint.Y == crop.MaxPoint.Y &&
                        curCrop.MinPoint.X == crop.MinPoint.X && curCrop.MinPoint.Y == crop.MinPoint.Y)
                        return;

                    dwgUnderlay.Crop = null;
                }

                // Reached when there was no crop or the old one was cleared just above.
                dwgUnderlay.Crop = crop;
            }
        }

        /// <summary>
        /// Creates the attribute set and the id attribute when absent, and overwrites the value
        /// otherwise, so repeated calls leave one attribute holding the latest id.
        /// </summary>
        private static void SetFactoryData(ImportedDWGComponent dwgUnderlay, string entityId)
        {
            AttributeSet attrSet;
            if (dwgUnderlay.AttributeSets.get_NameIsUsed(UserAddedFileSetName))
                attrSet = dwgUnderlay.AttributeSets.get_Item(UserAddedFileSetName);
            else
                attrSet = dwgUnderlay.AttributeSets.Add(UserAddedFileSetName);

            if (attrSet.get_NameIsUsed(UserAddedFileEntityId))
            {
                Inventor.Attribute atrEntityId = attrSet.get_Item(UserAddedFileEntityId);
                atrEntityId.Value = entityId;
            }
            else
                attrSet.Add(UserAddedFileEntityId, ValueTypeEnum.kStringType, entityId);
        }

        /// <summary>
        /// Returns an empty string when the set or attribute is missing, and null when the value is
        /// not a string; callers test with IsNullOrWhiteSpace, which covers both.
        /// </summary>
        private static string GetFactoryData(ImportedDWGComponent dwgUnderlay)
        {
            string strSourceId = string.Empty;
            if (dwgUnderlay.AttributeSets.get_NameIsUsed(UserAddedFileSetName))
            {
                AttributeSet set = dwgUnderlay.AttributeSets.get_Item(UserAddedFileSetName);
                if (set != null)
                {
                    if (set.get_NameIsUsed(UserAddedFileEntityId))
                    {
                        Inventor.Attribute attr = set.get_Item(UserAddedFileEntityId);
                        strSourceId = attr.Value as string;
                    }
                }
            }
            return strSourceId;
        }

        /// <summary>
        /// Compares file names only, without folder or extension, ignoring case under the current
        /// culture.
        /// </summary>
        private static bool IsSameFile(string fileName1, string fileName2)
        {
            string file1 = System.IO.Path.GetFileNameWithoutExtension(fileName1);
            string file2 = System.IO.Path.GetFileNameWithoutExtension(fileName2);
            return string.Compare(file1, file2, System.StringComparison.CurrentCultureIgnoreCase) == 0;
        }

        /// <summary>
        /// True as soon as the ManagedDwg name exists in the set, whatever its value.
        /// </summary>
        private static bool IsManaged(ImportedDWGComponent dwgUnderlay)
        {
            bool isManaged = false;
            if (dwgUnderlay.AttributeSets.get_NameIsUsed(UserAddedFileSetName))
            {
                AttributeSet set = dwgUnderlay.AttributeSets.get_Item(UserAddedFileSetName);
                if (set.get_NameIsUsed(UserAddedFileManagedDwg))
                    isManaged = true;
            }
            return isManaged;
        }
        #endregion
    }
}
