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
        private static readonly Type[] SyncOrder = new Type[]
        {
            typeof(FactoryLayerModel),
            typeof(FactoryFloor),
            typeof(DWGUnderlayEntity),
            typeof(PointCloudEntity),
            typeof(FactorySublayoutInstanceModel),
            typeof(FactoryAssetInstanceModel)
        };

        /// <summary>True when SyncEntities would change the document.</summary>
        public bool NeedToUpdateDocument(FactoryLayoutModel layoutModel, EntityHandlerRegistry sourceRegistry, object documentEntity, EntityHandlerRegistry targetRegistry)
        {
            foreach (Type entityType in SyncOrder)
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
            foreach (Type entityType in SyncOrder)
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
            if (layoutModel == null)
            {
                throw new ArgumentNullException("layoutModel");
            }
            IEntityHandler source = sourceRegistry == null ? null : sourceRegistry.GetHandler(entityType);
            IEntityHandler target = targetRegistry == null ? null : targetRegistry.GetHandler(entityType);
            if (source == null || target == null || !IsListProvided(layoutModel, entityType))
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

        private static bool IsListProvided(FactoryLayoutModel layoutModel, Type entityType)
        {
            if (entityType == typeof(FactoryLayerModel)) return layoutModel.FactoryLayerList != null;
            if (entityType == typeof(FactoryFloor)) return layoutModel.FactoryFloorList != null;
            if (entityType == typeof(DWGUnderlayEntity)) return layoutModel.DWGUnderlayInstanceList != null;
            if (entityType == typeof(PointCloudEntity)) return layoutModel.PointCloudInstanceList != null;
            if (entityType == typeof(FactorySublayoutInstanceModel)) return layoutModel.SublayoutInstanceList != null;
            if (entityType == typeof(FactoryAssetInstanceModel)) return layoutModel.AssetInstanceList != null;
            return false;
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
