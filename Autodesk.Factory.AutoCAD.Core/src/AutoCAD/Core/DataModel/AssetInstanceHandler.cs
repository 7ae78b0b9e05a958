/*
 * Maps factory asset instance models to and from an AutoCAD database. Placed instances are block
 * references read back through BuildModel, while models with no block reference live in a stored
 * list handled by the base class's GetStoredEntities and StoreEntities. Every method first checks
 * that the native document is a Database and throws otherwise. Reading, adding and updating merge
 * the placed and stored sources by EntityId, and deletion is handed to EraseOrUnstoreEntities.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Factory.AutoCAD.Core.DwgResources;
using Autodesk.Factory.Core.Data.Exceptions;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.DwgUtils;

namespace Autodesk.Factory.AutoCAD.Core.DataModel
{
    /// <summary>
    /// AssetInstanceHandler class: asset instances are block references in model space; models
    /// that cannot be placed are kept in the stored entity list.
    /// </summary>
    public class AssetInstanceHandler : AutoCADEntityHandlerBase<FactoryAssetInstanceModel>
    {
        protected override IList<FactoryAssetInstanceModel> GetAllEntitiesMethod(object nativeDocument)
        {
            var database = nativeDocument as Database;
            if (database == null)
            {
                throw new FactoryDataModelException("AssetInstanceHandler.GetAllEntitiesMethod - not an AutoCAD database.");
            }

            List<FactoryAssetInstanceModel> instances = database.BuildAssetInstanceList();
            // Stored models with no block reference of the same id are added, so the result holds
            // every placed instance plus those kept only as data.
            foreach (var storedInstance in GetStoredEntities(nativeDocument))
            {
                // For example, placed A and B with stored B and C yield A, B, C; the stored B is
                // left out because the placed one is already present.
                if (instances.Find(inst => inst.EntityId == storedInstance.EntityId) == null)
                {
                    instances.Add(storedInstance);
                }
            }

            return instances;
        }

        protected override IList<FactoryAssetInstanceModel> GetEntitiesMethod(IList<object> nativeEntities)
        {
            var instances = new List<FactoryAssetInstanceModel>();
            // Only ObjectId entries are looked at; other objects and ids that DwgAssetIdentifier
            // does not recognise as asset instances are skipped without error. Each match opens
            // its own transaction in BuildModel.
            foreach (var nativeEntity in nativeEntities.OfType<ObjectId>())
            {
                if (DwgAssetIdentifier.IsAssetInstance(nativeEntity))
                {
                    instances.Add(BuildModel(nativeEntity));
                }
            }

            return instances;
        }

        protected override IList<FactoryAssetInstanceModel> AddEntitiesMethod(object nativeDocument, IList<FactoryAssetInstanceModel> entitiesToAdd)
        {
            var database = nativeDocument as Database;
            if (database == null)
            {
                throw new FactoryDataModelException("AssetInstanceHandler.AddEntitiesMethod() - not an AutoCAD database.");
            }

            IList<ObjectId> addedIds;
            // All block references are created in one committed transaction, and the ids it
            // returns decide below which models count as placed.
            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
                addedIds = AssetUtils.AddAssetInstances(database, transaction, entitiesToAdd);
                transaction.Commit();
            }

            // Models whose block reference was not created are stored as data.
            var storedInstances = GetStoredEntities(nativeDocument);
            foreach (var entity in entitiesToAdd)
            {
                // A model counts as placed only if its NativeObject is an ObjectId found among the
                // returned ids; any other model has NativeObject cleared, so the stored copy keeps
                // no link to the drawing.
                if (!(entity.NativeObject is ObjectId) || !addedIds.Contains((ObjectId)entity.NativeObject))
                {
                    entity.NativeObject = null;
                    storedInstances.Add(entity);
                }
            }
            StoreEntities(nativeDocument, storedInstances);

            // Only placed models are returned, rebuilt from the drawing after commit; models moved
            // to the stored list do not appear in the result.
            return addedIds.Select(BuildModel).ToList();
        }

        protected override void DeleteEntitiesMethod(object nativeDocument, IList<FactoryAssetInstanceModel> entitiesToDelete)
        {
            var database = nativeDocument as Database;
            if (database == null)
            {
                throw new FactoryDataModelException("AssetInstanceHandler.DeleteEntitiesMethod() - not an AutoCAD database.");
            }

            EraseOrUnstoreEntities(database, entitiesToDelete);
        }

        protected override IList<FactoryAssetInstanceModel> UpdateEntitiesMethod(object nativeDocument, IList<FactoryAssetInstanceModel> currentEntities, IList<FactoryAssetInstanceModel> updatedEntities)
        {
            var database = nativeDocument as Database;
            if (database == null)
            {
                throw new FactoryDataModelException("AssetInstanceHandler.UpdateEntitiesMethod() - not an AutoCAD database.");
            }

            // Current and updated models are paired by EntityId; placed ones are updated in the
            // drawing, stored ones are replaced in the stored list.
            var storedInstances = GetStoredEntities(nativeDocument);
            var placedCurrent = new List<FactoryAssetInstanceModel>();
            var placedUpdated = new List<FactoryAssetInstanceModel>();
            foreach (var currentEntity in currentEntities)
            {
                // Current models with no updated counterpart are left unchanged; if several
                // updated models share an EntityId, only the first is used.
                var updatedEntity = updatedEntities.FirstOrDefault(x => x.EntityId == currentEntity.EntityId);
                if (updatedEntity == null)
                {
                    continue;
                }

                if (currentEntity.NativeObject is ObjectId)
                {
                    placedCurrent.Add(currentEntity);
                    placedUpdated.Add(updatedEntity);
                }
                else
                {
                    // When no stored entry has this EntityId, the search gives null and IndexOf
                    // normally returns -1, so updating never adds a model to the stored list.
                    int index = storedInstances.IndexOf(storedInstances.FirstOrDefault(inst => inst.EntityId == currentEntity.EntityId));
                    if (index >= 0)
                    {
                        storedInstances[index] = updatedEntity;
                    }
                }
            }

            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
                // The updated list is passed before the current one; the two lists are filled
                // together above, so they stay aligned index by index.
                AssetUtils.UpdateAssetInstances(transaction, placedUpdated, placedCurrent);
                transaction.Commit();
            }

            // The stored list is written back even when no stored model changed.
            StoreEntities(nativeDocument, storedInstances);

            // Results are rebuilt from the current models' ObjectIds, so they reflect the drawing
            // after the committed update rather than the passed-in updated models.
            return placedCurrent.Select(inst => BuildModel((ObjectId)inst.NativeObject)).ToList();
        }

        /// <summary>
        /// Opens the block reference read-only in a transaction on the id's own database and builds
        /// the model with the identity transform, so no outer transaction is needed.
        /// </summary>
        private static FactoryAssetInstanceModel BuildModel(ObjectId blockRefId)
        {
            using (Transaction transaction = blockRefId.Database.TransactionManager.StartTransaction())
            {
                var blockReference = (BlockReference)transaction.GetObject(blockRefId, OpenMode.ForRead);
                FactoryAssetInstanceModel model = blockReference.BuildAssetInstanceModel(Matrix3d.Identity, transaction);
                transaction.Commit();
                return model;
            }
        }
    }
}
