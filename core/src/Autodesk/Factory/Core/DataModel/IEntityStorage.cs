using System.Collections.Generic;
using Autodesk.Factory.Core.Data.FactoryDataModel.Entities;

namespace Autodesk.Factory.Core.DataModel
{
    /// <summary>
    /// Keeps entities that have no native object of their own (floors, or entities whose file is
    /// missing) stored in a document.
    /// </summary>
    public interface IEntityStorage<TRuntimeEntityType> where TRuntimeEntityType : FactoryEntity
    {
        /// <summary>The entities stored in the document (an empty list when none).</summary>
        IList<TRuntimeEntityType> GetStoredEntities(object nativeDocument);

        /// <summary>Stores the entities in the document.</summary>
        void StoreEntities(object nativeDocument, IList<TRuntimeEntityType> entitiesToStore);
    }
}
