using System;
using System.Collections.Generic;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.Core.Data.FactoryDataModel.Entities;

namespace Autodesk.Factory.Core.DataModel
{
    /// <summary>
    /// The entity handlers of one host, by entity type. RegistryCache holds one registry per host
    /// ("ACAD", "INVENTOR"); the host's start-up registers its handlers there and sets
    /// CurrentHostHandlerRegistry. InMemoryHandlerRegistry reads and writes the lists of a
    /// FactoryLayoutModel, the source side of a sync.
    /// </summary>
    public class EntityHandlerRegistry
    {
        public const string AutoCADHostName = "ACAD";
        public const string InventorHostName = "INVENTOR";

        private static readonly Dictionary<string, EntityHandlerRegistry> registryCache = CreateCache();

        private static EntityHandlerRegistry inMemoryHandlerRegistry;

        private readonly Dictionary<Type, IEntityHandler> handlers = new Dictionary<Type, IEntityHandler>();

        public EntityHandlerRegistry(string hostName)
        {
            HostName = hostName;
        }

        public string HostName { get; private set; }

        /// <summary>The registry of each host, by host name (case ignored).</summary>
        public static Dictionary<string, EntityHandlerRegistry> RegistryCache
        {
            get { return registryCache; }
        }

        /// <summary>The registry of the host the code runs in.</summary>
        public static EntityHandlerRegistry CurrentHostHandlerRegistry { get; set; }

        /// <summary>Handlers over a FactoryLayoutModel's entity lists.</summary>
        public static EntityHandlerRegistry InMemoryHandlerRegistry
        {
            get
            {
                if (inMemoryHandlerRegistry == null)
                {
                    EntityHandlerRegistry registry = new EntityHandlerRegistry("INMEMORY");
                    registry.RegisterHandler(typeof(FactoryLayerModel), new InMemoryEntityHandler<FactoryLayerModel>(m => m.FactoryLayerList, (m, l) => m.FactoryLayerList = l));
                    registry.RegisterHandler(typeof(FactoryFloor), new InMemoryEntityHandler<FactoryFloor>(m => m.FactoryFloorList, (m, l) => m.FactoryFloorList = l));
                    registry.RegisterHandler(typeof(DWGUnderlayEntity), new InMemoryEntityHandler<DWGUnderlayEntity>(m => m.DWGUnderlayInstanceList, (m, l) => m.DWGUnderlayInstanceList = l));
                    registry.RegisterHandler(typeof(PointCloudEntity), new InMemoryEntityHandler<PointCloudEntity>(m => m.PointCloudInstanceList, (m, l) => m.PointCloudInstanceList = l));
                    registry.RegisterHandler(typeof(FactoryAssetInstanceModel), new InMemoryEntityHandler<FactoryAssetInstanceModel>(m => m.AssetInstanceList, (m, l) => m.AssetInstanceList = l));
                    registry.RegisterHandler(typeof(FactorySublayoutInstanceModel), new InMemoryEntityHandler<FactorySublayoutInstanceModel>(m => m.SublayoutInstanceList, (m, l) => m.SublayoutInstanceList = l));
                    inMemoryHandlerRegistry = registry;
                }
                return inMemoryHandlerRegistry;
            }
        }

        /// <summary>Registers (or replaces) the handler of an entity type.</summary>
        public void RegisterHandler(Type entityType, IEntityHandler handler)
        {
            if (entityType == null)
            {
                throw new ArgumentNullException("entityType");
            }
            if (handler == null)
            {
                throw new ArgumentNullException("handler");
            }
            handlers[entityType] = handler;
        }

        /// <summary>The handler of an entity type, or null when none is registered.</summary>
        public IEntityHandler GetHandler(Type entityType)
        {
            IEntityHandler handler;
            return entityType != null && handlers.TryGetValue(entityType, out handler) ? handler : null;
        }

        private static Dictionary<string, EntityHandlerRegistry> CreateCache()
        {
            Dictionary<string, EntityHandlerRegistry> cache = new Dictionary<string, EntityHandlerRegistry>(StringComparer.OrdinalIgnoreCase);
            cache[AutoCADHostName] = new EntityHandlerRegistry(AutoCADHostName);
            cache[InventorHostName] = new EntityHandlerRegistry(InventorHostName);
            return cache;
        }
    }
}
