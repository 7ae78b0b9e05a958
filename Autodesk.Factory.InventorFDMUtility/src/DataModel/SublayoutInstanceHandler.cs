using System.IO;
using Autodesk.Factory.Core.Data.Exceptions;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.Core.Data.FactoryDataModel.Entities;
using Autodesk.Factory.Core.Data.Utility;
using System.Linq;
using Autodesk.Factory.Core.Misc;
using Autodesk.Factory.FactoryHost;
using System.Collections.Generic;
using Inventor;
using File = System.IO.File;
using Path = System.IO.Path;

namespace Autodesk.Factory.InventorFDMUtility.DataModel
{
    using FactoryCommonUtility = Autodesk.Factory.Core.Utilities.Common;
    public class SublayoutInstanceHandler : InventorEntityHandlerBase<FactorySublayoutInstanceModel>
    {
        #region - InventorEntityHandlerBase class routines -
        /// <summary>
        /// Method to retrieve all entities from the native object into respective FactoryEntity objects.
        /// </summary>
        /// <param name="nativeDocument">An object representing the native object (document) from which to create the FactoryEntity objects.</param>
        /// <returns>Returns a list of FactoryEntity objects.</returns>
        protected override IList<FactorySublayoutInstanceModel> GetAllEntitiesMethod(object nativeDocument)
        {
            var currAssemblyDoc = nativeDocument as AssemblyDocument;
            // Only assembly documents can hold sublayout placements.
            if (currAssemblyDoc == null)
                throw new FactoryDataModelException("Object passed into SublayoutInstanceHandler.GetAllEntitiesMethod() routine is not an Inventor document.");

            var fullFileName = currAssemblyDoc.FullFileName;
            var newSublayoutInstList = new List<FactorySublayoutInstanceModel>();
            var occurrences = currAssemblyDoc.ComponentDefinition.Occurrences;
            foreach (ComponentOccurrence occ in occurrences)
            {
                // Check if it's an assembly. We only care about assembly. These should all be communication layout files
                if ((occ.DefinitionDocumentType != DocumentTypeEnum.kAssemblyDocumentObject) ||
                    (!FDM_InventorAPI.FactoryData.GetOccurrenceIsFactorySublayout(occ)))
                {
                    continue;
                }

                // Occurrences whose definition document is not available are skipped and produce
                // no record.
                var occDoc = occ.Definition.Document as Document;
                if (occDoc == null) continue;

                newSublayoutInstList.Add(CreateSublayoutInstanceEntity(fullFileName, occ));
            }

            // Check if there's anything in the stored document that is not in the CAD file
            var storedFactoryEntities = GetStoredEntities(nativeDocument);
            // Stored records whose EntityId matches no placed occurrence are appended, so the
            // result holds every drawing placement plus the records kept only in the document.
            // When an id appears in both, the drawing version wins.
            foreach (var nonCADInst in storedFactoryEntities)
            {
                if (newSublayoutInstList.Find(delegate(FactorySublayoutInstanceModel inst)
                                              {
                                                  return inst.EntityId == nonCADInst.EntityId;
                                              }) == null)
                {
                    // Add the info that exists in the document but not in the Inventor file
                    newSublayoutInstList.Add(nonCADInst);
                }
            }
            return newSublayoutInstList;
        }

        /// <summary>
        /// Method to retrieve entities from the respective native CAD objects into respective FactoryEntity objects.
        /// </summary>
        /// <param name="nativeEntities">A list of objects representing the native objects from which to create the FactoryEntity objects.</param>
        /// <returns>Returns a list of corresponding FactoryEntity objects.</returns>
        protected override IList<FactorySublayoutInstanceModel> GetEntitiesMethod(IList<object> nativeEntities)
        {
            var sublayoutEntities = new List<FactorySublayoutInstanceModel>();

            if (!nativeEntities.Any())
                return sublayoutEntities;

            // All occurrences are assumed to share one parent assembly, so the first one fixes the
            // base path for every relative sublayout path. An empty input returns an empty list
            // before this point.
            var componentOccurrence = nativeEntities.First() as ComponentOccurrence;
            var assemblyDocument = componentOccurrence.Parent.Document as Document;

            var fullFileName = assemblyDocument.FullFileName;
            foreach (var entity in nativeEntities)
            {
                componentOccurrence = entity as ComponentOccurrence;
                // Every item is treated as a ComponentOccurrence; no type check is done here.
                sublayoutEntities.Add(CreateSublayoutInstanceEntity(fullFileName, componentOccurrence));
            }

            return sublayoutEntities;
        }

        protected override IList<FactorySublayoutInstanceModel> AddEntitiesMethod(object nativeDocument, IList<FactorySublayoutInstanceModel> entitiesToAdd)
        {
            var doc = nativeDocument as Document;
            if (doc == null)
                throw new FactoryDataModelException("Object passed into SublayoutInstanceHandler.AddEntitiesMethod() routine is not an Inventor document.");

            var addedList = new List<FactorySublayoutInstanceModel>();
            // Seeded with the records already stored in the document, so entities that fail to
            // place here are appended to them and nothing stored earlier is lost when the list is
            // written back.
            var notAddedList = GetStoredEntities(doc);

            foreach (var entity in entitiesToAdd)
            {
                string sublayoutPath = entity.GetSublayoutFullPath(doc.FullFileName);
                // Whatever extension the model path carries, the placed file is always looked up
                // and created as an assembly (.iam).
                sublayoutPath = Path.ChangeExtension(sublayoutPath, "iam");
                Document sublayoutDoc = null;
                if (!string.IsNullOrEmpty(sublayoutPath) && !File.Exists(sublayoutPath))
                    sublayoutDoc = FactoryHost.Host.HostApplicationUtility.CreateLayoutFile(sublayoutPath, null, false) as Document;

                // Checked again after the create step, so a path whose layout file could not be
                // created, or that resolves to nothing, is kept in the stored list rather than
                // placed.
                if (string.IsNullOrEmpty(sublayoutPath) || !File.Exists(sublayoutPath))
                {
                    notAddedList.Add(entity);
                    continue;
                }

                var result = FDM_InventorAPI.FactoryData.AddSublayoutInstance(doc, entity, sublayoutPath);
                if (result != null)
                {
                    var newEntity = new FactorySublayoutInstanceModel(entity)
                                    {NativeObject = result};
                    addedList.Add(newEntity);
                }
                else
                {
                    notAddedList.Add(entity);
                }

                // Only a layout file created in this pass is closed here; a file that already
                // existed on disk was never opened by this method.
                if (sublayoutDoc != null) sublayoutDoc.Close(true);
            }

            StoreEntities(doc, notAddedList);
            // Runs after placement, on the successfully added entities only.
            InventorFactoryDataModelUtility.CleanupUnResolveFactoryEntites<FactorySublayoutInstanceModel>(nativeDocument, addedList);
            return addedList;
        }

        /// <summary>
        /// Method to delete entities of the specific native document.
        /// </summary>
        /// <param name="nativeDocument">The native document to contain the entities to delete.</param>
        /// <param name="entitiesToDelete">The list of entities to delete.</param>
        protected override void DeleteEntitiesMethod(object nativeDocument, IList<FactorySublayoutInstanceModel> entitiesToDelete)
        {
            var currentEntities = GetStoredEntities(nativeDocument);
            foreach (var entity in entitiesToDelete)
            {
				// Check the native object. The ComponentOccurrence object may not be there if this entity is coming from the layout file.
                var componentOccurrence = entity.NativeObject as ComponentOccurrence;
                if (componentOccurrence != null)
                {
                    // Pattern elements are skipped and left in place; they are neither deleted
                    // from the drawing nor removed from the stored list.
                    if (componentOccurrence.IsPatternElement)
                        continue;

                    componentOccurrence.Delete();
					// Set the native object to null to signify that it's been deleted
                    entity.NativeObject = null;
                }
                else
                {
                    // An entity with no occurrence exists only as a stored record, so deleting it
                    // means dropping that record by EntityId.
                    var existingEntity = currentEntities.FirstOrDefault(inst => inst.EntityId == entity.EntityId);
                    if (existingEntity != null)
                    {
                        currentEntities.Remove(existingEntity);
                    }
                }
            }

            // Written back even when nothing matched, so the stored list is always rewritten after
            // a delete.
            StoreEntities(nativeDocument, currentEntities);
        }

        /// <summary>
        /// Method to update this instance of entities. The current entities and their updated representation are passed in, 
        /// and the difference between them must be resolved and represented in the native object.       
        /// </summary>
        /// <param name="nativeDocument">The native document to contain the entities to update.</param>
        /// <param name="currentEntities">The current instance of entities which are represented in the native object. The native object may need to be updated based on how these entities have changed.</param>
        /// <param name="updatedEntities">An updated version of the current entities. These updated entities represent what the native object should be changed to. The respective native objects will need to be updated according to what is provided in the updated entities param.</param>
        /// <returns>Returns a list of updated entities.</returns>
        protected override IList<FactorySublayoutInstanceModel> UpdateEntitiesMethod(object nativeDocument, IList<FactorySublayoutInstanceModel> currentEntities, IList<FactorySublayoutInstanceModel> updatedEntities)
        {
            var currAssemblyDoc = nativeDocument as AssemblyDocument;
            if (currAssemblyDoc == null)
                throw new FactoryDataModelException("Object passed into SublayoutInstanceHandler.UpdateEntitiesMethod() routine is not an Inventor document.");

            var notModifiedEntityList = GetStoredEntities(nativeDocument);
            foreach (var currentEntity in currentEntities)
            {
                // Find out who to compare to
                var compareToInst = updatedEntities.FirstOrDefault(x => x.EntityId == currentEntity.EntityId);
                // Entities with no counterpart in the updated list are left untouched.
                if (compareToInst == null)
                {
                    continue;
                }

                // Check the native object. The ComponentOccurrence object may not be there if this entity is coming from the layout file.
                var componentOccurrence = currentEntity.NativeObject as ComponentOccurrence;
                // Entities with no occurrence are stored-only records and are skipped here, so
                // their stored copy is not replaced by this method.
                if (componentOccurrence == null)
                {
                    continue;
                }
                if (componentOccurrence.IsPatternElement)
                    continue;

                var isUpdated = FDM_InventorAPI.FactoryData.UpdateSublayoutInstance(compareToInst, currentEntity);
				if (!isUpdated)
				{
					// When the drawing update fails, the updated version replaces the stored
					// record instead, if the current entity is found in the stored list; a current
					// entity not stored there is dropped from consideration.
					var entityIdx = notModifiedEntityList.IndexOf(currentEntity);
					if (entityIdx >= 0)
						notModifiedEntityList[entityIdx] = compareToInst;
				}
            }

            StoreEntities(nativeDocument, notModifiedEntityList);
            // The current list is returned as passed in, whether or not each update succeeded.
            return currentEntities;
        }
        #endregion

        private static FactorySublayoutInstanceModel CreateSublayoutInstanceEntity(string layoutPath, ComponentOccurrence compOcc)
        {
            var sublayoutDoc = compOcc.Definition.Document as AssemblyDocument;

            // The sublayout path is stored relative to the folder of the host layout. For example,
            // a layout in C:\Plant and a sublayout in C:\Plant\Sub\A.iam give Sub\A.iam.
            var sublayoutPath = PathUtilities.GetRelativePath(Path.GetDirectoryName(layoutPath), sublayoutDoc.FullFileName);

            FactorySublayoutInstanceModel newFactoryEntity = new FactorySublayoutInstanceModel
                                                              {
                                                                  SublayoutFilePath = sublayoutPath,
                                                              };

            // The id comes from the occurrence's factory data, which lets stored records be
            // matched against drawing placements by EntityId.
            newFactoryEntity.EntityId = FDM_InventorAPI.FactoryData.GetAssetInstanceId(compOcc);
            newFactoryEntity.InstanceName = compOcc.Name;
            newFactoryEntity.LayerName = FactoryCommonUtility.LayerManager.GetLayerNameFrom(compOcc);
            newFactoryEntity.Position = InventorFactoryDataModelUtility.GetOccurrencePositionMatrix(compOcc, false);
            newFactoryEntity.NativeObject = compOcc;

            return newFactoryEntity;
        }
    }
}
