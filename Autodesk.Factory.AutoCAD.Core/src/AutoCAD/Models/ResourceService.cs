using System;
using System.Linq;
using Autodesk.Factory.AutoCAD.Core.DwgResources;
using Autodesk.Factory.Models;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Factory.AutoCAD.DatabaseServices;
using Autodesk.Factory.Models.API;

namespace Autodesk.Factory.AutoCAD.Models
{
    /// <summary>The resources of a drawing: its factory model, made on first use.</summary>
    [Serializable]
    public class ResourceService
    {
        [NonSerialized] private FactoryDWGModel m_factoryModel;

        public ResourceService(Database database) { Database = database; }

        public Database Database { get; }

        public FactoryDWGModel FactoryModel => m_factoryModel ?? (m_factoryModel = new FactoryDWGModel(Database, string.Empty));

        /// <summary>A new resource under the root, shown by the entities of the arguments.</summary>
        public ResourceInstance CreateResourceInstance(DwgResourceEntityArgs args, string displayName)
        {
            var container = FactoryModel.ModelsContainer;
            var resource = new ResourceInstance(container.DefaultRootResource, displayName, container.RootResourceInstance);
            UpdateResourceInstance(args, resource, displayName);
            return resource;
        }

        /// <summary>Sets the resource's name, its base point (when the arguments give a position) and the entities of its 2D representation.</summary>
        public void UpdateResourceInstance(DwgResourceEntityArgs args, ResourceInstance resource, string displayName)
        {
            resource.ObjectId.UseForWrite(r => r.DisplayName = displayName);
            if (args.BasePoint.HasValue)
                SetBasePoint(resource, args.BasePoint.Value);
            resource.Representation2DData.EntityHandles = args.EntityIds.Select(id => id.Handle.Value).ToList();
        }

        /// <summary>Moves the resource's base point to the position, or adds one there in model space.</summary>
        private void SetBasePoint(ResourceInstance resource, Point3d position)
        {
            var basePointId = resource.ObjectId.Use(r => r.BasePointId);
            if (basePointId.HasValue && !basePointId.Value.IsErased)
            {
                basePointId.Value.UseForWrite(p => p.Position = position);
                return;
            }
            using (var transaction = Database.TransactionManager.StartTransaction())
            {
                var modelSpace = (BlockTableRecord)transaction.GetObject(SymbolUtilityServices.GetBlockModelSpaceId(Database), OpenMode.ForWrite);
                basePointId = new ObjectId<BasePoint>(modelSpace.AppendEntity(new BasePoint { Position = position }));
                transaction.Commit();
            }
            resource.ObjectId.UseForWrite(r => r.BasePointId = basePointId);
        }

        /// <summary>Erases the resource's base point, if it has one.</summary>
        public void RemoveBasePoint(ResourceInstance resource)
        {
            var basePointId = resource.ObjectId.Use(r => r.BasePointId);
            if (basePointId.HasValue && !basePointId.Value.IsNull && !basePointId.Value.IsErased)
                basePointId.Value.UseForWrite(p => p.Erase());
            resource.ObjectId.UseForWrite(r => r.BasePointId = null);
        }

        /// <summary>Takes the resource out of its parent and erases it.</summary>
        public void RemoveResourceInstance(ResourceInstance resource)
        {
            resource.ParentInstance?.RemoveChild(resource);
            resource.ObjectId.UseForWrite(r => r.Erase());
        }
    }
}
