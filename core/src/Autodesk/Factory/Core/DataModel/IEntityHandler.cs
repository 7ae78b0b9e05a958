using System.Collections.Generic;
using Autodesk.Factory.Core.Data.FactoryDataModel.Entities;

namespace Autodesk.Factory.Core.DataModel
{
    /// <summary>
    /// Reads and writes the entities of one type in a document (a host document, or a
    /// FactoryLayoutModel for the in-memory handlers), through the base entity type.
    /// </summary>
    public interface IEntityHandler
    {
        List<FactoryEntity> GetAllEntities(object nativeDocument);

        List<FactoryEntity> GetEntities(IList<object> nativeEntities);

        List<FactoryEntity> AddEntities(object nativeDocument, IList<FactoryEntity> entitiesToAdd);

        void DeleteEntities(object nativeDocument, IList<FactoryEntity> entitiesToDelete);

        /// <summary>
        /// Makes the document's entities (currentEntities, as read from it) match updatedEntities
        /// (paired by EntityId) and returns the updated entities.
        /// </summary>
        List<FactoryEntity> UpdateEntities(object nativeDocument, IList<FactoryEntity> currentEntities, IList<FactoryEntity> updatedEntities);
    }
}
