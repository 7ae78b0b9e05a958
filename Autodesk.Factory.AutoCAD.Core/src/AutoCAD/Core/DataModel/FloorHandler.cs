/*
 * Adapts floor records to an AutoCAD drawing. Each operation first requires the native document to
 * be a Database and throws FactoryDataModelException otherwise. It then hands persistence to the
 * base-class StoreEntities, GetStoredEntities and RemoveStoredEntity helpers. Floors are kept as
 * one stored list, so an update reads the whole list, merges changes by EntityId and writes the
 * whole list back.
 */
using Autodesk.Factory.Core.Data;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Factory.AutoCAD.Core.DwgResources;
using Autodesk.Factory.Core.Data.Exceptions;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Factory.Utils;

namespace Autodesk.Factory.AutoCAD.Core.DataModel
{
    /// <summary>
    /// FloorHandler class.
    /// </summary>
    public class FloorHandler : AutoCADEntityHandlerBase<FactoryFloor>
    {
        protected override IList<FactoryFloor> AddEntitiesMethod(object nativeDocument, IList<FactoryFloor> entitiesToAdd)
        {
            var database = nativeDocument as Database;

            if (database == null)
            {
                throw new FactoryDataModelException("FloorHandler.AddEntitiesMethod() - not an AutoCAD database.");
            }

            // The input list is stored and then returned as the same instance, so the caller gets
            // back exactly what it passed in.
            StoreEntities(nativeDocument, entitiesToAdd);

            return entitiesToAdd;
        }

        protected override void DeleteEntitiesMethod(object nativeDocument, IList<FactoryFloor> entitiesToDelete)
        {
            var database = nativeDocument as Database;

            if (database == null)
            {
                throw new FactoryDataModelException("FloorHandler.DeleteEntitiesMethod() - not an AutoCAD database.");
            }

            // Each floor is removed by its EntityId alone, one call per floor; the other
            // properties of the passed floors are not used.
            foreach (var floor in entitiesToDelete)
            {
                RemoveStoredEntity(nativeDocument, floor.EntityId);
            }
        }

        protected override IList<FactoryFloor> GetAllEntitiesMethod(object nativeDocument)
        {
            var database = nativeDocument as Database;

            if (database == null)
            {
                throw new FactoryDataModelException("FloorHandler.GetAllEntitiesMethod - not an AutoCAD database.");
            }

            return GetStoredEntities(nativeDocument);
        }

        protected override IList<FactoryFloor> UpdateEntitiesMethod(object nativeDocument, IList<FactoryFloor> currentEntities, IList<FactoryFloor> updatedEntities)
        {
            var database = nativeDocument as Database;

            if (database == null)
            {
                throw new FactoryDataModelException("FloorHandler.GetAllEntitiesMethod - not an AutoCAD database.");
            }

            // currentEntities is used only for this count check and the non-empty test; matching
            // below is by EntityId, not by position.
            if (currentEntities.Count != updatedEntities.Count)
            {
                throw new FactoryDataModelException("FloorHandler.UpdateEntitiesMethod() - input lists are not equal.");
            }

            if (currentEntities.Count > 0)
            {
                var floors = GetStoredEntities(nativeDocument);

                // Non-empty input with nothing stored is treated as an error, not as an add.
                if (floors.Count == 0)
                {
                    throw new FactoryDataModelException("FloorHandler.UpdateEntitiesMethod() - no floor data stored on layout.");
                }

                // Each updated floor replaces the stored floor with the same EntityId, in place.
                for (int i = 0; i < floors.Count; i++)
                {
                    // An updated floor whose EntityId matches no stored floor is not stored, yet
                    // still appears in the returned list; e.g. stored [A, B] with updated [B2, C]
                    // stores [A, B2] and returns [B2, C]. If two updated floors share an id, the
                    // first one wins.
                    floors[i] = updatedEntities.FirstOrDefault(f => f.EntityId == floors[i].EntityId) ?? floors[i];
                }
                // The whole floor list is stored again so floors that are not updated keep their
                // stored values.
                StoreEntities(nativeDocument, floors);
            }

            // Empty input skips storage entirely and returns the empty updated list.
            return updatedEntities;
        }
    }
}
