/*
 * Reads and writes factory sub-layout instances in an AutoCAD drawing. Placed instances are
 * model-space block references that pass IsSublayoutInstance, and other instances live in a stored
 * list that GetStoredEntities and StoreEntities read and write. Each placed instance becomes a
 * model through CreateSublayoutInstanceModel, which uses the reference's sub-layout info, xref
 * definition, layer and transform. Each entry point that receives a native document first requires
 * it to be a Database and throws FactoryDataModelException otherwise.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Factory.AutoCAD.Core.Utilities;
using Autodesk.Factory.AutoCAD.DatabaseServices;
using Autodesk.Factory.Common.Dwg;
using Autodesk.Factory.Core.Data.Exceptions;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.DwgUtils;

namespace Autodesk.Factory.AutoCAD.Core.DataModel
{
    /// <summary>
    /// SublayoutInstanceHandler class: sub-layout instances are xref block references in model
    /// space marked with sub-layout info; models that cannot be placed are kept in the stored
    /// entity list.
    /// </summary>
    public class SublayoutInstanceHandler : AutoCADEntityHandlerBase<FactorySublayoutInstanceModel>
    {
        /// <summary>
        /// The sub-layout instances placed in the model space of a database.
        /// </summary>
        public static IList<FactorySublayoutInstanceModel> GetSubLayoutInstances(Database database)
        {
            var instances = new List<FactorySublayoutInstanceModel>();
            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
                var blockTable = (BlockTable)transaction.GetObject(database.BlockTableId, OpenMode.ForRead);
                var modelSpace = (BlockTableRecord)transaction.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForRead);
                // Only model space is scanned, so references nested in other blocks or placed on
                // paper layouts are not found.
                foreach (ObjectId id in modelSpace)
                {
                    // The cast with as gives null for any entity that is not a block reference,
                    // and the check below skips those entities.
                    var blockReference = transaction.GetObject(id, OpenMode.ForRead) as BlockReference;
                    if (blockReference != null && blockReference.IsSublayoutInstance(transaction))
                    {
                        instances.Add(CreateSublayoutInstanceModel(blockReference, transaction));
                    }
                }

                transaction.Commit();
            }

            return instances;
        }

        private static FactorySublayoutInstanceModel CreateSublayoutInstanceModel(BlockReference blockReference, Transaction transaction)
        {
            string layoutId, layoutName;
            // EntityId and InstanceName come from the sub-layout info attached to the reference,
            // not from the block or xref name.
            SubLayoutUtils.GetFactorySublayoutInfo(blockReference.Id, transaction, out layoutId, out layoutName);
            var xrefDefinition = (BlockTableRecord)transaction.GetObject(blockReference.BlockTableRecord, OpenMode.ForRead);

            return new FactorySublayoutInstanceModel
            {
                EntityId = layoutId,
                InstanceName = layoutName,
                // The xref path is the one AssetUtils.AddSublayoutInstance attached, relative to
                // the host drawing.
                SublayoutFilePath = xrefDefinition.PathName,
                LayerName = FDSModelExtensions.GetOriginalLayerName(blockReference.Layer),
                Position = blockReference.BlockTransform.ConvertToMatrix3D(DatabaseUtilities.GetUnitsConversionFactor(blockReference.Database)),
                NativeObject = blockReference.Id,
            };
        }

        protected override IList<FactorySublayoutInstanceModel> GetAllEntitiesMethod(object nativeDocument)
        {
            var database = nativeDocument as Database;
            if (database == null)
            {
                throw new FactoryDataModelException("SublayoutInstanceHandler.GetAllEntitiesMethod - not an AutoCAD database.");
            }

            // Placed instances go first in the result, and stored models follow.
            var instances = GetSubLayoutInstances(database);
            foreach (var storedInstance in GetStoredEntities(nativeDocument))
            {
                // A stored model is added only when no placed instance has its EntityId, so the
                // placed one wins. For example, placed {A, B} and stored {B, C} give A, B, C, with
                // B taken from the drawing. Each stored model runs a linear search over the list.
                if (instances.FirstOrDefault(inst => inst.EntityId == storedInstance.EntityId) == null)
                {
                    instances.Add(storedInstance);
                }
            }

            return instances;
        }

        protected override IList<FactorySublayoutInstanceModel> GetEntitiesMethod(IList<object> nativeEntities)
        {
            var instances = new List<FactorySublayoutInstanceModel>();
            // Entries that are not ObjectIds are skipped, and so are ids that do not resolve to a
            // sub-layout block reference, so the result can be shorter than the input.
            foreach (var id in nativeEntities.OfType<ObjectId>())
            {
                // A separate transaction is opened for each id, using that id's own database.
                using (Transaction transaction = id.Database.TransactionManager.StartTransaction())
                {
                    var blockReference = transaction.GetObject(id, OpenMode.ForRead) as BlockReference;
                    if (blockReference != null && blockReference.IsSublayoutInstance(transaction))
                    {
                        instances.Add(CreateSublayoutInstanceModel(blockReference, transaction));
                    }
                    transaction.Commit();
                }
            }

            return instances;
        }

        protected override IList<FactorySublayoutInstanceModel> AddEntitiesMethod(object nativeDocument, IList<FactorySublayoutInstanceModel> entitiesToAdd)
        {
            var database = nativeDocument as Database;
            if (database == null)
            {
                throw new FactoryDataModelException("SublayoutInstanceHandler.AddEntitiesMethod() - not an AutoCAD database.");
            }

            var addedList = new List<FactorySublayoutInstanceModel>();
            // The stored list is read before the transaction starts and written back after the
            // commit, so models kept during this call persist together.
            var storedInstances = GetStoredEntities(nativeDocument);
            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
                foreach (var entity in entitiesToAdd)
                {
                    string sublayoutPath = entity.GetSublayoutFullPath(database.Filename);
                    // A sub-layout whose drawing is not on disk cannot be attached and is kept as
                    // data.
                    if (string.IsNullOrEmpty(sublayoutPath) || !File.Exists(sublayoutPath))
                    {
                        storedInstances.Add(entity);
                        continue;
                    }

                    // This collection is created fresh for each attached entity.
                    var reloadedInstances = new Collection<FactorySublayoutInstanceModel>();
                    ObjectId id = AssetUtils.AddSublayoutInstance(database, transaction, entity, sublayoutPath, reloadedInstances);
                    // The returned model is a copy carrying the new reference id; models kept in
                    // the stored list do not appear in the returned list.
                    addedList.Add(new FactorySublayoutInstanceModel(entity) { NativeObject = id });
                }

                transaction.Commit();
            }

            // StoreEntities runs even when no model was kept in storage.
            StoreEntities(nativeDocument, storedInstances);
            return addedList;
        }

        protected override void DeleteEntitiesMethod(object nativeDocument, IList<FactorySublayoutInstanceModel> entitiesToDelete)
        {
            var database = nativeDocument as Database;
            if (database == null)
            {
                throw new FactoryDataModelException("SublayoutInstanceHandler.DeleteEntitiesMethod() - not an AutoCAD database.");
            }

            // No transaction is opened here; the removal is left entirely to
            // EraseOrUnstoreEntities.
            EraseOrUnstoreEntities(database, entitiesToDelete);
        }

        protected override IList<FactorySublayoutInstanceModel> UpdateEntitiesMethod(object nativeDocument, IList<FactorySublayoutInstanceModel> currentEntities, IList<FactorySublayoutInstanceModel> updatedEntities)
        {
            var database = nativeDocument as Database;
            if (database == null)
            {
                throw new FactoryDataModelException("SublayoutInstanceHandler.UpdateEntitiesMethod() - not an AutoCAD database.");
            }

            var storedInstances = GetStoredEntities(nativeDocument);
            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
                foreach (var currentEntity in currentEntities)
                {
                    // A current model with no updated counterpart is left alone, and updated
                    // models with no current counterpart are ignored. If ids repeat, the first
                    // match is used.
                    var updatedEntity = updatedEntities.FirstOrDefault(x => x.EntityId == currentEntity.EntityId);
                    if (updatedEntity == null)
                    {
                        continue;
                    }

                    // When the drawing object cannot be updated, the updated model replaces the
                    // stored one.
                    if (!AssetUtils.UpdateSublayoutInstance(transaction, updatedEntity, currentEntity))
                    {
                        // When no stored model has the id, the lookup gives -1 and nothing is
                        // replaced, so the failed update is not recorded anywhere.
                        int index = storedInstances.IndexOf(storedInstances.FirstOrDefault(inst => inst.EntityId == currentEntity.EntityId));
                        if (index >= 0)
                        {
                            storedInstances[index] = updatedEntity;
                        }
                    }
                }

                transaction.Commit();
            }

            StoreEntities(nativeDocument, storedInstances);
            // The list passed in as currentEntities is returned, not the updated models.
            return currentEntities;
        }
    }
}
