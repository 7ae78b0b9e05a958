/*
 * The handler reaches one entity list of a FactoryLayoutModel through the getter and setter
 * delegates it is given. AsLayoutModel rejects any other document. Reads return a copy of the
 * list, while add, delete and update change the model's own list in place. Entities are matched
 * only by EntityId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Factory.Core.Data.Exceptions;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.Core.Data.FactoryDataModel.Entities;

namespace Autodesk.Factory.Core.DataModel
{
    /// <summary>
    /// Entity handler whose document is a FactoryLayoutModel: it reads and changes one of the
    /// model's entity lists (the handlers of EntityHandlerRegistry.InMemoryHandlerRegistry).
    /// </summary>
    public class InMemoryEntityHandler<TRuntimeEntityType> : EntityHandlerBase<TRuntimeEntityType> where TRuntimeEntityType : FactoryEntity
    {
        /// <summary>
        /// getList may return null when the model holds no list for this type. Every method below
        /// handles that case.
        /// </summary>
        private readonly Func<FactoryLayoutModel, List<TRuntimeEntityType>> getList;
        private readonly Action<FactoryLayoutModel, List<TRuntimeEntityType>> setList;

        public InMemoryEntityHandler(Func<FactoryLayoutModel, List<TRuntimeEntityType>> getList, Action<FactoryLayoutModel, List<TRuntimeEntityType>> setList)
        {
            this.getList = getList;
            this.setList = setList;
        }

        protected override IList<TRuntimeEntityType> GetAllEntitiesMethod(object nativeDocument)
        {
            List<TRuntimeEntityType> list = getList(AsLayoutModel(nativeDocument));
            // The copy keeps callers from adding to or removing from the model's list, but the
            // entities themselves are shared.
            return list == null ? new List<TRuntimeEntityType>() : new List<TRuntimeEntityType>(list);
        }

        protected override IList<TRuntimeEntityType> AddEntitiesMethod(object nativeDocument, IList<TRuntimeEntityType> entitiesToAdd)
        {
            FactoryLayoutModel model = AsLayoutModel(nativeDocument);
            List<TRuntimeEntityType> list = getList(model);
            // A missing list is created and set on the model so the added entities are kept.
            if (list == null)
            {
                list = new List<TRuntimeEntityType>();
                setList(model, list);
            }
            list.AddRange(entitiesToAdd);
            // Every entity is appended with no EntityId check, so adding an id already present
            // leaves two entries.
            return entitiesToAdd.ToList();
        }

        protected override void DeleteEntitiesMethod(object nativeDocument, IList<TRuntimeEntityType> entitiesToDelete)
        {
            List<TRuntimeEntityType> list = getList(AsLayoutModel(nativeDocument));
            // With no list there is nothing to remove.
            if (list == null)
            {
                return;
            }
            // Every entry whose id is among the deleted ones goes, duplicates included. Ids not
            // present are ignored.
            HashSet<string> ids = new HashSet<string>(entitiesToDelete.Select(e => e.EntityId));
            list.RemoveAll(e => ids.Contains(e.EntityId));
        }

        /// <summary>Replaces each listed entity that has the EntityId of an updated one by that one.</summary>
        protected override IList<TRuntimeEntityType> UpdateEntitiesMethod(object nativeDocument, IList<TRuntimeEntityType> currentEntities, IList<TRuntimeEntityType> updatedEntities)
        {
            List<TRuntimeEntityType> list = getList(AsLayoutModel(nativeDocument));
            List<TRuntimeEntityType> result = new List<TRuntimeEntityType>();
            // With no list nothing is replaced, and the result is empty.
            if (list == null)
            {
                return result;
            }
            foreach (TRuntimeEntityType updated in updatedEntities)
            {
                // Only the first entry with the id is replaced. An updated entity with no match is
                // neither added nor returned. For example, with a list of A and B and updates B
                // and C, B is replaced and the result is [B].
                int index = list.FindIndex(e => e.EntityId == updated.EntityId);
                if (index >= 0)
                {
                    list[index] = updated;
                    result.Add(updated);
                }
            }
            return result;
        }

        private static FactoryLayoutModel AsLayoutModel(object nativeDocument)
        {
            FactoryLayoutModel model = nativeDocument as FactoryLayoutModel;
            if (model == null)
            {
                // Any other document, null included, throws here.
                throw new FactoryDataModelException("Object passed into InMemoryEntityHandler is not a FactoryLayoutModel.");
            }
            return model;
        }
    }
}
