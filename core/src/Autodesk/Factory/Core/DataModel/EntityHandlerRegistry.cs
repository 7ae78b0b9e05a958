using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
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

        /// <summary>Makes the handler of a type on first request (the in-memory registry).</summary>
        private Func<Type, IEntityHandler> handlerFactory;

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
                    inMemoryHandlerRegistry = new EntityHandlerRegistry() { handlerFactory = CreateInMemoryHandler };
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
            if (entityType == null)
            {
                return null;
            }
            if (!handlers.TryGetValue(entityType, out handler) && handlerFactory != null)
            {
                handler = handlerFactory(entityType);
                if (handler != null)
                {
                    handlers[entityType] = handler;
                }
            }
            return handler;
        }

        // One method per entity type, so that only the handlers asked for are made, layers and
        // floors first (under Mono the types with WPF members cannot load; see EntityTypes).
        private static IEntityHandler CreateInMemoryHandler(Type entityType)
        {
            if (entityType == EntityTypes.Layer()) return CreateLayerHandler();
            if (entityType == EntityTypes.Floor()) return CreateFloorHandler();
            if (entityType == EntityTypes.DWGUnderlay()) return CreateDWGUnderlayHandler();
            if (entityType == EntityTypes.PointCloud()) return CreatePointCloudHandler();
            if (entityType == EntityTypes.AssetInstance()) return CreateAssetInstanceHandler();
            if (entityType == EntityTypes.SublayoutInstance()) return CreateSublayoutInstanceHandler();
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static IEntityHandler CreateLayerHandler()
        {
            return new InMemoryEntityHandler<FactoryLayerModel>(m => m.FactoryLayerList, (m, l) => m.FactoryLayerList = l);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static IEntityHandler CreateFloorHandler()
        {
            return new InMemoryEntityHandler<FactoryFloor>(m => m.FactoryFloorList, (m, l) => m.FactoryFloorList = l);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static IEntityHandler CreateDWGUnderlayHandler()
        {
            return new InMemoryEntityHandler<DWGUnderlayEntity>(m => m.DWGUnderlayInstanceList, (m, l) => m.DWGUnderlayInstanceList = l);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static IEntityHandler CreatePointCloudHandler()
        {
            return new InMemoryEntityHandler<PointCloudEntity>(m => m.PointCloudInstanceList, (m, l) => m.PointCloudInstanceList = l);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static IEntityHandler CreateAssetInstanceHandler()
        {
            return new InMemoryEntityHandler<FactoryAssetInstanceModel>(m => m.AssetInstanceList, (m, l) => m.AssetInstanceList = l);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static IEntityHandler CreateSublayoutInstanceHandler()
        {
            return new InMemoryEntityHandler<FactorySublayoutInstanceModel>(m => m.SublayoutInstanceList, (m, l) => m.SublayoutInstanceList = l);
        }

        private static Dictionary<string, EntityHandlerRegistry> CreateCache()
        {
            Dictionary<string, EntityHandlerRegistry> cache = new Dictionary<string, EntityHandlerRegistry>(StringComparer.OrdinalIgnoreCase);
            cache[AutoCADHostName] = new EntityHandlerRegistry();
            cache[InventorHostName] = new EntityHandlerRegistry();
            return cache;
        }
    }
}
