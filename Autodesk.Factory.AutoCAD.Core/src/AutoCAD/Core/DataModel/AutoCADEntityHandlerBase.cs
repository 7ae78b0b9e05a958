using System;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Factory.AutoCAD.DatabaseServices;
using Autodesk.Factory.Core.Data.Exceptions;
using Autodesk.Factory.Core.DataModel;
using Autodesk.Factory.Core.Data.FactoryDataModel.Entities;
using System.Collections.Generic;
using Autodesk.Factory.Utils;
using System.Linq;

namespace Autodesk.Factory.AutoCAD.Core.DataModel
{
    /// <summary>
    /// EntityComparer comparator for equal
    /// </summary>
    /// <typeparam name="TRuntimeEntityType">The type of the run time entity type.</typeparam>
    /// <seealso cref="System.Collections.Generic.IEqualityComparer{TRuntimeEntityType}" />
    public class EntityComparer<TRuntimeEntityType> : IEqualityComparer<TRuntimeEntityType> where TRuntimeEntityType : FactoryEntity
    {
        /// <summary>
        /// Entities count as equal when their EntityId matches, so Except in StoreEntities treats
        /// an incoming entity as a replacement for a stored one with the same id.
        /// </summary>
        bool IEqualityComparer<TRuntimeEntityType>.Equals(TRuntimeEntityType x, TRuntimeEntityType y)
        {
            if (ReferenceEquals(x, y))
            {
                return true;
            }

            return x.EntityId == y.EntityId;
        }

        int IEqualityComparer<TRuntimeEntityType>.GetHashCode(TRuntimeEntityType obj)
        {
            // Hashes only the id, which keeps this consistent with Equals; a null EntityId throws
            // here.
            return obj.EntityId.GetHashCode();
        }
    }

    /// <summary>
    /// AutoCAD entity handler base, implements function to store and get entity from Autocad plugin custom dictionary
    /// </summary>
    /// <typeparam name="TRuntimeEntityType">The type of the run time entity.</typeparam>
    /// <seealso cref="Autodesk.Factory.Core.DataModel.EntityHandlerBase{TRuntimeEntityType}" />
    /// <seealso cref="Autodesk.Factory.Core.DataModel.IEntityStorage{TRuntimeEntityType}" />
    public abstract class AutoCADEntityHandlerBase<TRuntimeEntityType> : EntityHandlerBase<TRuntimeEntityType>, IEntityStorage<TRuntimeEntityType> where TRuntimeEntityType : FactoryEntity
    {
        /// <summary>
        /// One xrecord per runtime entity type, keyed by the type's short name, so two entity types
        /// with the same Name but different namespaces would share one record.
        /// </summary>
        private static string xrecordName = string.Concat("FACT_DM_ENTITIES_", typeof(TRuntimeEntityType).Name);

        /// <summary>
        /// Gets the stored entities.
        /// </summary>
        /// <param name="nativeDocument">The native document.</param>
        /// <returns><see cref="IList{TRuntimeEntityType}"/></returns>
        /// <exception cref="FactoryDataModelException">Object passed into GetStoredEntities method is not an AutoCAD database.</exception>
        public IList<TRuntimeEntityType> GetStoredEntities(object nativeDocument)
        {
            Database database = nativeDocument as Database;
            if (database == null)
            {
                throw new FactoryDataModelException("Object passed into GetStoredEntities method is not an AutoCAD database.");
            }

            // Callers such as RemoveStoredEntity change this list, so it must stay a mutable list.
            IList<TRuntimeEntityType> result = new List<TRuntimeEntityType>();
            // This transaction is never committed, since it only reads.
            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
                DBDictionary dictionary = (DBDictionary)transaction.GetObject(database.NamedObjectsDictionaryId, OpenMode.ForRead);

                DBDictionary factoryDictionary = dictionary.GetFactoryDictionary(OpenMode.ForRead, transaction);
                // When the factory dictionary is absent, an empty list is returned rather than
                // null.
                if (factoryDictionary != null)
                {
                    Xrecord xRecord = factoryDictionary.GetOrCreateEntry<Xrecord>(xrecordName, OpenMode.ForRead, transaction);
                    if (xRecord != null)
                    {
                        string data = "";
                        var xrecordValue = xRecord.Data.AsArray();
                        for (int i = 0; i < xrecordValue.Length; i++)
                        {
                            // The serialized text may be held as several DXF string values in the
                            // xrecord, so all of them are joined in order before deserializing.
                            data += xrecordValue[i].Value.ToString();
                        }
                        // The stored text must hold an array of this entity type, which is the
                        // form StoreEntityList writes.
                        result = SerializableUtil.DeserializeFromString<TRuntimeEntityType[]>(data).ToList();
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Stores the entities.
        /// </summary>
        /// <param name="nativeDocument">The native document.</param>
        /// <param name="entitiesToStore">The entities to store.</param>
        /// <exception cref="FactoryDataModelException">Object passed into StoreEntities method is not an AutoCAD database.</exception>
        /// <remarks>
        /// StoreEntities will try to store new entities, if the entities already exist, it will override the existing entities, and keep the other stored entities that are not in the entitiesToStore
        /// </remarks>
        public void StoreEntities(object nativeDocument, IList<TRuntimeEntityType> entitiesToStore)
        {
            Database database = nativeDocument as Database;
            if (database == null)
            {
                throw new FactoryDataModelException("Object passed into StoreEntities method is not an AutoCAD database.");
            }

            // Entities already stored whose id matches one in entitiesToStore are dropped, then
            // the new list is appended, so a passed entity replaces the stored one with the same
            // id. Others keep their stored order, ahead of the new ones.
            IEnumerable<TRuntimeEntityType> enitiesInTotal = GetStoredEntities(nativeDocument).Except(entitiesToStore, new EntityComparer<TRuntimeEntityType>()).Concat(entitiesToStore);

            this.StoreEntityList(database, enitiesInTotal);
        }

        /// <summary>
        /// Removes the stored entity.
        /// </summary>
        /// <param name="nativeDocument">The native document.</param>
        /// <param name="entityId">The entity identifier.</param>
        /// <exception cref="FactoryDataModelException">Object passed into StoreEntities method is not an AutoCAD database.</exception>
        public void RemoveStoredEntity(object nativeDocument, string entityId)
        {
            Database database = nativeDocument as Database;
            if (database == null)
            {
                throw new FactoryDataModelException("Object passed into StoreEntities method is not an AutoCAD database.");
            }
            IList<TRuntimeEntityType> entitiesInTotal = GetStoredEntities(nativeDocument);
            // Only the first entity with the given id is removed; if none matches, nothing is
            // written back.
            TRuntimeEntityType enityToDelete = entitiesInTotal.FirstOrDefault(e => e.EntityId == entityId);
            if (enityToDelete != null)
            {
                entitiesInTotal.Remove(enityToDelete);
                StoreEntityList(database, entitiesInTotal);
            }
        }

        /// <summary>
        /// Deletes each entity: a placed one is erased from the drawing (its native object becomes null, telling that
        /// the drawing object is gone), a stored one is removed from the stored list.
        /// </summary>
        protected void EraseOrUnstoreEntities(Database database, IList<TRuntimeEntityType> entitiesToDelete)
        {
            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
                foreach (var entity in entitiesToDelete)
                {
                    if (entity.NativeObject is ObjectId && !((ObjectId)entity.NativeObject).IsErased)
                    {
                        transaction.GetObject((ObjectId)entity.NativeObject, OpenMode.ForWrite).Erase();
                        entity.NativeObject = null;
                    }
                    else
                    {
                        RemoveStoredEntity(database, entity.EntityId);
                    }
                }

                transaction.Commit();
            }
        }

        /// <summary>
        /// save the serialized string to the autocad dictionary
        /// </summary>
        /// <param name="database">the AutoCAD active document database</param>
        /// <param name="entitiesToStore">the entities that need to be stored to the dictionary</param>
        private void StoreEntityList(Database database, IEnumerable<TRuntimeEntityType> entitiesToStore)
        {
            string serializedStr = SerializableUtil.SerializeToString(entitiesToStore.ToArray());
            // Opens the named objects dictionary for write, since the factory dictionary and
            // xrecord may be created under it.
            using (Transaction transaction = database.TransactionManager.StartOpenCloseTransaction())
            {
                DBDictionary dictionary = (DBDictionary) transaction.GetObject(database.NamedObjectsDictionaryId, OpenMode.ForWrite);

                DBDictionary factoryDictionary = dictionary.GetFactoryDictionary(OpenMode.ForWrite, transaction);
                Xrecord xRecord = factoryDictionary.GetOrCreateEntry<Xrecord>(xrecordName, OpenMode.ForWrite, transaction);
                ResultBuffer resultBuffer = new ResultBuffer();
                // The whole serialized list is written as a single DXF string value, replacing any
                // values the xrecord held before.
                resultBuffer.AddDxfString(serializedStr);
                xRecord.Data = resultBuffer;

                // Without this commit, disposing the transaction discards the new xrecord data.
                transaction.Commit();
            }
        }
    }
}
