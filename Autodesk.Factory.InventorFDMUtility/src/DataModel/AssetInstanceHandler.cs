/*
 * Maps factory asset instances to and from an Inventor assembly. Each instance is either a
 * component occurrence marked as a factory asset, or a non-CAD entry kept in a list stored with
 * the document. Each document-level operation checks the document type, reads the stored list with
 * GetStoredEntities and matches entries by EntityId. The add, delete and update paths hand the
 * whole list back to StoreEntities after their loops. Models returned for occurrences are built
 * fresh from the occurrence by CreateAssetInstanceModel.
 */
using Autodesk.Factory.Core.Data.Exceptions;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.Core.FDMUtils;
using FDM_InventorAPI;
using Inventor;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Factory.InventorFDMUtility.DataModel
{
    public class AssetInstanceHandler : InventorEntityHandlerBase<FactoryAssetInstanceModel>
    {
        /// <summary>
        /// Lists a model for each occurrence that FactoryData reports as a factory asset, then the
        /// stored non-CAD entries. Anything other than an AssemblyDocument, a part document
        /// included, throws FactoryDataModelException.
        /// </summary>
        protected override IList<FactoryAssetInstanceModel> GetAllEntitiesMethod(object nativeDocument)
        {
            // Retrieve the all entities from Inventor.
            AssemblyDocument doc = nativeDocument as AssemblyDocument;
            if (doc == null)
                throw new FactoryDataModelException("Object passed into AssetInstanceHandler.GetAllEntitiesMethod() routine is not an Inventor document.");

            List<FactoryAssetInstanceModel> instances = new List<FactoryAssetInstanceModel>();
            ComponentOccurrences occurrences = doc.ComponentDefinition.Occurrences;
            foreach (ComponentOccurrence occurrence in occurrences)
            {
                if (FactoryData.GetOccurrenceIsFactoryAsset(occurrence))
                {
                    FactoryAssetInstanceModel instance = InventorFactoryDataModelUtility.CreateAssetInstanceModel(occurrence);
                    instances.Add(instance);
                }
            }
            // We also need to get non-CAD entities stored in the document.
            IList<FactoryAssetInstanceModel> nonCADInstances = GetStoredEntities(nativeDocument);
            foreach (FactoryAssetInstanceModel nonCADInst in nonCADInstances)
            {
                // With occurrence ids {A} and stored ids {A, B}, only B is appended, so the
                // occurrence model for A wins. Stored entries are not checked against each other.
                if (instances.Find(inst => inst.EntityId == nonCADInst.EntityId) == null)
                    instances.Add(nonCADInst);
            }

            return instances;
        }

        /// <summary>
        /// Objects that are not a ComponentOccurrence, or occurrences not marked as factory assets,
        /// are skipped without error, so the result can be shorter than the input.
        /// </summary>
        protected override IList<FactoryAssetInstanceModel> GetEntitiesMethod(IList<object> nativeEntities)
        {
            // Convert input objects to FactoryAssetInstance.
            List<FactoryAssetInstanceModel> instances = new List<FactoryAssetInstanceModel>();
            if (nativeEntities.Count == 0)
                return instances;

            foreach (object nativeEntity in nativeEntities)
            {
                ComponentOccurrence occurrence = nativeEntity as ComponentOccurrence;
                if (occurrence == null)
                    continue;

                if (!FactoryData.GetOccurrenceIsFactoryAsset(occurrence))
                    continue;

                // Runs before CreateAssetInstanceModel, so the model is built after the parent
                // layout's schema check.
                bool updated = FactoryData.EnsureOccurrenceParentLayoutFactoryDataModelSchemaIsUpToDate(occurrence);
                FactoryAssetInstanceModel instance = InventorFactoryDataModelUtility.CreateAssetInstanceModel(occurrence);
                instances.Add(instance);
            }

            return instances;
        }

        /// <summary>
        /// Accepts any Inventor.Document, not only assemblies. Only entities left holding a
        /// ComponentOccurrence are returned, as rebuilt models; the rest join the stored list.
        /// </summary>
        protected override IList<FactoryAssetInstanceModel> AddEntitiesMethod(object nativeDocument, IList<FactoryAssetInstanceModel> entitiesToAdd)
        {
            Inventor.Document doc = nativeDocument as Inventor.Document;
            if (doc == null)
                throw new FactoryDataModelException("Object passed into AssetInstanceHandler.AddEntitiesMethod() routine is not an Inventor document.");

            List<FactoryAssetInstanceModel> addedInstances = new List<FactoryAssetInstanceModel>();
            IList<FactoryAssetInstanceModel> nonCADInstances = GetStoredEntities(doc);
            // The loop reads each NativeObject only after this call, so whether an entity counts
            // as CAD depends on what it holds once AddAssetInstances returns.
            IList<object> createdOccurrences = FactoryData.AddAssetInstances(doc, entitiesToAdd);
            foreach (FactoryAssetInstanceModel entity in entitiesToAdd)
            {
                ComponentOccurrence nativeObject = entity.NativeObject as ComponentOccurrence;
                // An entity without an occurrence is appended as given, with no EntityId check, so
                // adding the same non-CAD id twice stores it twice.
                if (nativeObject != null)
                {
                    FactoryAssetInstanceModel instance = InventorFactoryDataModelUtility.CreateAssetInstanceModel(nativeObject);
                    addedInstances.Add(instance);
                }
                else
                    nonCADInstances.Add(entity);
            }

            StoreEntities(doc, nonCADInstances);

            InventorFactoryDataModelUtility.CleanupUnResolveFactoryEntites<FactoryAssetInstanceModel>(nativeDocument, addedInstances);

            return addedInstances;
        }

        /// <summary>
        /// Deletes occurrences and removes stored entries by EntityId; ids not found are ignored.
        /// Pattern-element occurrences are neither deleted nor cleared.
        /// </summary>
        protected override void DeleteEntitiesMethod(object nativeDocument, IList<FactoryAssetInstanceModel> entitiesToDelete)
        {
            // Retrieve the native occurrences and delete them.
            Inventor.Document doc = nativeDocument as Inventor.Document;
            if (doc == null)
                throw new FactoryDataModelException("Object passed into AssetInstanceHandler.AddEntitiesMethod() routine is not an Inventor document.");

            IList<FactoryAssetInstanceModel> nonCADInstances = GetStoredEntities(nativeDocument);
            foreach (FactoryAssetInstanceModel entity in entitiesToDelete)
            {
                ComponentOccurrence occurrence = entity.NativeObject as ComponentOccurrence;
                if (occurrence != null)
                {
                    // Inventor seems to be uncapable of removing pattern elements.
                    if (occurrence.IsPatternElement)
                        continue;

                    occurrence.Delete();
                    // Cleared so the caller's entity no longer refers to the deleted occurrence;
                    // passed in again, it would take the stored-list branch.
                    entity.NativeObject = null;
                }
                else
                {
                    FactoryAssetInstanceModel instance = nonCADInstances.FirstOrDefault(inst => inst.EntityId == entity.EntityId);
                    if (instance != null)
                    {
                        nonCADInstances.Remove(instance);
                    }
                }
            }   // foreach (AssetInstanceModel entity in entitiesToDelete)

            StoreEntities(doc, nonCADInstances);
        }

        /// <summary>
        /// Pairs each current entity with the updated entity of the same EntityId. Unmatched
        /// entities, those without an occurrence and pattern elements are skipped.
        /// </summary>
        protected override IList<FactoryAssetInstanceModel> UpdateEntitiesMethod(object nativeDocument, IList<FactoryAssetInstanceModel> currentEntities, IList<FactoryAssetInstanceModel> updatedEntities)
        {
            AssemblyDocument doc = nativeDocument as AssemblyDocument;
            if (doc == null)
                throw new FactoryDataModelException("Object passed into AssetInstanceHandler.UpdateEntitiesMethod() routine is not an Inventor document.");

            List<FactoryAssetInstanceModel> newInstances = new List<FactoryAssetInstanceModel>();
            IList<FactoryAssetInstanceModel> nonCADInstances = GetStoredEntities(nativeDocument);
            foreach (FactoryAssetInstanceModel currentEntity in currentEntities)
            {
                FactoryAssetInstanceModel updatedInstance = updatedEntities.FirstOrDefault(x => x.EntityId == currentEntity.EntityId);
                if (updatedInstance == null)
                    continue;

                ComponentOccurrence occurrence = currentEntity.NativeObject as ComponentOccurrence;
                if (occurrence == null)
                    continue;
                if (occurrence.IsPatternElement)
                    continue;

                bool changePosition = FactoryData.UpdateAssetInstance(updatedInstance, currentEntity);

                // Read again after UpdateAssetInstance, so the model reflects the occurrence held
                // at that point. If none is held, the updated entity replaces its stored entry or
                // is appended.
                ComponentOccurrence newOccurrence = currentEntity.NativeObject as ComponentOccurrence;
                if (newOccurrence != null)
                {
                    FactoryAssetInstanceModel instance = InventorFactoryDataModelUtility.CreateAssetInstanceModel(newOccurrence);
                    newInstances.Add(instance);
                }
                else
                {
                    // IndexOf finds the stored entry of the same EntityId (entity equality).
                    int changeIndex = nonCADInstances.IndexOf(currentEntity);
                    if (changeIndex >= 0)
                        nonCADInstances[changeIndex] = updatedInstance;
                    else
                        nonCADInstances.Add(updatedInstance);
                }
            }   // foreach (AssetInstanceModel currentEntity in currentEntities)

            StoreEntities(doc, nonCADInstances);

            return newInstances;
        }
    }
}
