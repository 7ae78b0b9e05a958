using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.Core.Data.FactoryDataModel.Entities;

namespace Autodesk.Factory.Core.DataModel
{
    /// <summary>
    /// Brings a host document in line with a layout model: for each entity type, in the order
    /// layers, floors, DWG underlays, point clouds, sub-layouts, asset instances (layers first,
    /// since the others sit on them), entities are paired by EntityId between the model (source
    /// registry) and the document (target registry); the document gets the model's new entities,
    /// loses those the model no longer has, and has those that differ updated. A type is left
    /// alone when either registry has no handler for it or the model's list for it is null.
    /// </summary>
    public class SyncManager
    {
        /// <summary>True when SyncEntities would change the document.</summary>
        public bool NeedToUpdateDocument(FactoryLayoutModel layoutModel, EntityHandlerRegistry sourceRegistry, object documentEntity, EntityHandlerRegistry targetRegistry)
        {
            foreach (Type entityType in TypesToSync(layoutModel))
            {
                Difference difference = FindDifference(entityType, layoutModel, sourceRegistry, documentEntity, targetRegistry);
                if (difference != null && !difference.IsEmpty)
                {
                    return true;
                }
            }
            return false;
        }

        public void SyncEntities(FactoryLayoutModel layoutModel, EntityHandlerRegistry sourceRegistry, object documentEntity, EntityHandlerRegistry targetRegistry)
        {
            foreach (Type entityType in TypesToSync(layoutModel))
            {
                Difference difference = FindDifference(entityType, layoutModel, sourceRegistry, documentEntity, targetRegistry);
                if (difference == null || difference.IsEmpty)
                {
                    continue;
                }
                IEntityHandler target = targetRegistry.GetHandler(entityType);
                if (difference.ToDelete.Count > 0)
                {
                    target.DeleteEntities(documentEntity, difference.ToDelete);
                }
                if (difference.ToUpdate.Count > 0)
                {
                    target.UpdateEntities(documentEntity, difference.Current, difference.ToUpdate);
                }
                if (difference.ToAdd.Count > 0)
                {
                    target.AddEntities(documentEntity, difference.ToAdd);
                }
            }
        }

        private static Difference FindDifference(Type entityType, FactoryLayoutModel layoutModel, EntityHandlerRegistry sourceRegistry, object documentEntity, EntityHandlerRegistry targetRegistry)
        {
            IEntityHandler source = sourceRegistry == null ? null : sourceRegistry.GetHandler(entityType);
            IEntityHandler target = targetRegistry == null ? null : targetRegistry.GetHandler(entityType);
            if (source == null || target == null)
            {
                return null;
            }

            List<FactoryEntity> wanted = source.GetAllEntities(layoutModel);
            List<FactoryEntity> present = target.GetAllEntities(documentEntity);
            Difference difference = new Difference();
            foreach (FactoryEntity entity in wanted)
            {
                FactoryEntity existing = present.FirstOrDefault(e => e.EntityId == entity.EntityId);
                if (existing == null)
                {
                    difference.ToAdd.Add(entity);
                }
                else if (!existing.EqualsByDeepComparison(entity))
                {
                    difference.Current.Add(existing);
                    difference.ToUpdate.Add(entity);
                }
            }
            foreach (FactoryEntity entity in present)
            {
                if (!wanted.Any(e => e.EntityId == entity.EntityId))
                {
                    difference.ToDelete.Add(entity);
                }
            }
            return difference;
        }

        /// <summary>
        /// The entity types whose list the model holds, in sync order. (A type is named only when
        /// its list is there: under Mono, the types with WPF members cannot load.)
        /// </summary>
        private static IEnumerable<Type> TypesToSync(FactoryLayoutModel layoutModel)
        {
            if (layoutModel == null)
            {
                throw new ArgumentNullException("layoutModel");
            }
            if (layoutModel.FactoryLayerList != null) yield return EntityTypes.Layer();
            if (layoutModel.FactoryFloorList != null) yield return EntityTypes.Floor();
            if (layoutModel.DWGUnderlayInstanceList != null) yield return EntityTypes.DWGUnderlay();
            if (layoutModel.PointCloudInstanceList != null) yield return EntityTypes.PointCloud();
            if (layoutModel.SublayoutInstanceList != null) yield return EntityTypes.SublayoutInstance();
            if (layoutModel.AssetInstanceList != null) yield return EntityTypes.AssetInstance();
        }


        private class Difference
        {
            public readonly List<FactoryEntity> ToAdd = new List<FactoryEntity>();
            public readonly List<FactoryEntity> ToDelete = new List<FactoryEntity>();
            public readonly List<FactoryEntity> Current = new List<FactoryEntity>();
            public readonly List<FactoryEntity> ToUpdate = new List<FactoryEntity>();

            public bool IsEmpty
            {
                get { return ToAdd.Count == 0 && ToDelete.Count == 0 && ToUpdate.Count == 0; }
            }
        }
    }
}
