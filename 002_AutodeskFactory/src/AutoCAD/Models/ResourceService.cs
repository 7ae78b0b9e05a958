using System;
using System.Linq;
using Autodesk.Factory.AutoCAD.Core.DwgResources;
using Autodesk.Factory.Models;
using Autodesk.AutoCAD.DatabaseServices;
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

        /// <summary>Sets the resource's name and the entities of its 2D representation.</summary>
        public void UpdateResourceInstance(DwgResourceEntityArgs args, ResourceInstance resource, string displayName)
        {
            resource.ObjectId.UseForWrite(r => r.DisplayName = displayName);
            resource.Representation2DData.EntityHandles = args.EntityIds.Select(id => id.Handle.Value).ToList();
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
