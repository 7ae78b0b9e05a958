/*
 * The public IEntityHandler calls follow one path. ToTyped checks and converts the incoming
 * FactoryEntity lists, the protected typed method does the work, and ToBase turns its result back
 * into a new List<FactoryEntity>. Add, delete and update skip the typed call when there is nothing
 * to act on, so a subclass never sees an empty or null input list. A subclass must implement the
 * abstract get-all, add, delete and update methods. It may override GetEntitiesMethod.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Factory.Core.Data.FactoryDataModel.Entities;

namespace Autodesk.Factory.Core.DataModel
{
    /// <summary>
    /// Base of the entity handlers: the public IEntityHandler calls convert between FactoryEntity
    /// and the handler's entity type and hand over to the typed methods a host's handler
    /// implements.
    /// </summary>
    public abstract class EntityHandlerBase<TRuntimeEntityType> : IEntityHandler where TRuntimeEntityType : FactoryEntity
    {
        public List<FactoryEntity> GetAllEntities(object nativeDocument)
        {
            return ToBase(GetAllEntitiesMethod(nativeDocument));
        }

        public List<FactoryEntity> GetEntities(IList<object> nativeEntities)
        {
            // A null argument becomes an empty list, so GetEntitiesMethod never receives null.
            return ToBase(GetEntitiesMethod(nativeEntities ?? new List<object>()));
        }

        public List<FactoryEntity> AddEntities(object nativeDocument, IList<FactoryEntity> entitiesToAdd)
        {
            IList<TRuntimeEntityType> typed = ToTyped(entitiesToAdd);
            // An empty or null input returns an empty list without calling AddEntitiesMethod.
            if (typed.Count == 0)
            {
                return new List<FactoryEntity>();
            }
            return ToBase(AddEntitiesMethod(nativeDocument, typed));
        }

        public void DeleteEntities(object nativeDocument, IList<FactoryEntity> entitiesToDelete)
        {
            IList<TRuntimeEntityType> typed = ToTyped(entitiesToDelete);
            if (typed.Count == 0)
            {
                return;
            }
            DeleteEntitiesMethod(nativeDocument, typed);
        }

        public List<FactoryEntity> UpdateEntities(object nativeDocument, IList<FactoryEntity> currentEntities, IList<FactoryEntity> updatedEntities)
        {
            // Only updatedEntities decide whether the update runs. currentEntities is converted
            // after this check, so a wrong-typed current entity throws only when there is
            // something to update.
            IList<TRuntimeEntityType> updated = ToTyped(updatedEntities);
            if (updated.Count == 0)
            {
                return new List<FactoryEntity>();
            }
            return ToBase(UpdateEntitiesMethod(nativeDocument, ToTyped(currentEntities), updated));
        }

        protected abstract IList<TRuntimeEntityType> GetAllEntitiesMethod(object nativeDocument);

        /// <summary>The entities for the given native objects. A handler whose entities have no
        /// native object of their own keeps this default, which finds none.</summary>
        protected virtual IList<TRuntimeEntityType> GetEntitiesMethod(IList<object> nativeEntities)
        {
            return new List<TRuntimeEntityType>();
        }

        protected abstract IList<TRuntimeEntityType> AddEntitiesMethod(object nativeDocument, IList<TRuntimeEntityType> entitiesToAdd);

        protected abstract void DeleteEntitiesMethod(object nativeDocument, IList<TRuntimeEntityType> entitiesToDelete);

        protected abstract IList<TRuntimeEntityType> UpdateEntitiesMethod(object nativeDocument, IList<TRuntimeEntityType> currentEntities, IList<TRuntimeEntityType> updatedEntities);

        /// <summary>The entities of this handler's type (others are an error).</summary>
        private static IList<TRuntimeEntityType> ToTyped(IList<FactoryEntity> entities)
        {
            // A null input gives an empty list rather than an exception.
            List<TRuntimeEntityType> result = new List<TRuntimeEntityType>();
            if (entities == null)
            {
                return result;
            }
            foreach (FactoryEntity entity in entities)
            {
                // `as` yields null both for an entity of another type and for a null entry, so
                // both throw. For example, a floor handler is told "An entity passed to the
                // FactoryFloor handler is not a FactoryFloor."
                TRuntimeEntityType typed = entity as TRuntimeEntityType;
                if (typed == null)
                {
                    throw new ArgumentException(string.Format("An entity passed to the {0} handler is not a {0}.", typeof(TRuntimeEntityType).Name));
                }
                result.Add(typed);
            }
            return result;
        }

        private static List<FactoryEntity> ToBase(IList<TRuntimeEntityType> entities)
        {
            // A null result from a subclass becomes an empty list. Cast only upcasts, and ToList
            // gives the caller a new list.
            return entities == null ? new List<FactoryEntity>() : entities.Cast<FactoryEntity>().ToList();
        }
    }
}
