/*
 * Wraps a custom Container object kept under a fixed key in the drawing database's named objects
 * dictionary, and exposes the resource, product and operation hierarchies it roots as instance
 * objects. Get is the entry point: it looks up the stored container and creates one when none is
 * live or the stored entry is a proxy; otherwise it reuses the caller's cached ModelsContainer.
 * Most accessors open the container through ObjectId.Use or UseForWrite on every read. The default
 * root class, the root resource instance and the operation preferences are cached lazily, and
 * Update clears the first two when it swaps in a new container. Removal methods raise Deleting and
 * Deleted events around their write, and the DataMember properties flatten the hierarchies for
 * serialization.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Factory.AutoCAD.DatabaseServices;
using Autodesk.Factory.AutoCAD.Models;
using Autodesk.Factory.Core.Data;
using Autodesk.Factory.Models.API;
using Autodesk.Factory.Models.RealDWG;
using Autodesk.Factory.Models.RealDWG.Core;
using Autodesk.Factory.Utils;
using Container = Autodesk.Factory.AutoCAD.Models.Container;
using OperationPreferences = Autodesk.Factory.Models.RealDWG.Core.OperationPreferences;
using ResourcePreferences = Autodesk.Factory.Models.RealDWG.Core.ResourcePreferences;
using Resource = Autodesk.Factory.AutoCAD.Models.Resource;
using Operation = Autodesk.Factory.AutoCAD.Models.Operation;

namespace Autodesk.Factory.Models
{
    /// <summary>
    /// Typed base for factory objects whose database object is a TDBObject. The constructor is
    /// internal, so instances can only be created inside this assembly, and the untyped id is
    /// stored by the base class.
    /// </summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Autodesk.Factory.Models")]
    public abstract class FactoryObject<TDBObject> : FactoryObject where TDBObject : DBObject
    {
        internal FactoryObject(ModelsContainer parentContainer, ObjectId<TDBObject> objectId)
            : base(parentContainer, objectId)
        {
        }
        /// <summary>
        /// Hides the base ObjectId with a typed wrapper that is built anew from the base id on each
        /// read. Only the static type changes; the stored id is still the base one.
        /// </summary>
        public new ObjectId<TDBObject> ObjectId     => new ObjectId<TDBObject>(base.ObjectId);
    }

    /// <summary>
    /// The Factory object container. Also serves as a data object
    /// when a Factory model is archived.
    /// </summary>
    [DataContract(Name = "Factory", Namespace = "http://schemas.datacontract.org/2004/07/Autodesk.Factory.Models")]
    public class ModelsContainer
    {
        /// <summary>
        /// Not readonly because Update points an existing wrapper at a newly created container.
        /// </summary>
        private ObjectId<Container> m_objectId;

        /// <summary>
        /// Taken from the container id; the constructor rejects null ids, so this always has an id
        /// to read.
        /// </summary>
        internal Database Database  => ObjectId.Database;
        public ObjectId<Container> ObjectId => m_objectId;

        /// <summary>
        /// Update compares this by reference to make sure a cached wrapper belongs to the same
        /// factory model.
        /// </summary>
        private readonly API.FactoryDWGModel FactoryModel;
        /// <summary>
        /// Key used by both Create and GetContainerId in the named objects dictionary.
        /// </summary>
        private const string ModelsContainerName = "FACT_ModelsContainer";
        private ResourceClass m_defaultRootClass;
        public ResourceInstance m_rootResource;
        /// <summary>
        /// These resource events start with an empty delegate, so they can be raised without a null
        /// check. The operation and product events further down start null and are checked before
        /// raising.
        /// </summary>
        public event EventHandler<ObjectModifiedEventArgs<FactoryObject>> FactoryObjectRenamed = delegate (object sender, ObjectModifiedEventArgs<FactoryObject> args) { };
        public event EventHandler<ObjectContainerModifiedEventArgs<ResourceInstance>> ResourceInstanceContainerModified = delegate (object sender, ObjectContainerModifiedEventArgs<ResourceInstance> args) { };
        public event EventHandler<ObjectModifiedEventArgs<ResourceInstance>> ResourceInstanceModified = delegate (object sender, ObjectModifiedEventArgs<ResourceInstance> args) { };
        public event EventHandler<ConnectionModifiedEventArgs<ResourceInstance>> ResourceConnectionModified = delegate { };
        private OperationPreferences m_operationPreferences;

        /// <summary>
        /// Both arguments are required; a null object id is reported as ArgumentNullException.
        /// </summary>
        private ModelsContainer(API.FactoryDWGModel factoryModel, ObjectId<Container> objectId)
        {
            if (factoryModel == null)
                throw new ArgumentNullException(nameof(factoryModel));

            if (objectId.IsNull)
                throw new ArgumentNullException(nameof(objectId));

            FactoryModel = factoryModel;

            m_objectId = objectId;
        }

        /// <summary>
        /// The chained call to Create runs first, so this overload always writes a new container
        /// into the database before wrapping it.
        /// </summary>
        private ModelsContainer(API.FactoryDWGModel factoryModel, Database database)
            : this(factoryModel, Create(database))
        {
        }

        public static ObjectId<Container> Create(Database database)
        {
            // Uses a regular transaction because the named objects dictionary is opened for write
            // and a new object is added.
            using (var transaction = database.TransactionManager.StartTransaction())
            {
                var newContainer = new Container();
                var namedObjectsDict = (DBDictionary)database.NamedObjectsDictionaryId.GetObject(OpenMode.ForWrite);
                // SetAt stores the new container under the fixed key, taking the place of any
                // entry already there, such as a proxy found by Get.
                namedObjectsDict.SetAt(ModelsContainerName, newContainer);

                // The object must be registered with the transaction, or it is not committed with
                // the dictionary change.
                transaction.AddNewlyCreatedDBObject(newContainer, true);

                // Initialize is called only after the object is in the database and in the
                // transaction.
                newContainer.Initialize();

                transaction.Commit();

                return new ObjectId<Container>(newContainer.ObjectId);
            }
        }

        public void UpdateFactoryPreferences()
        {
            ResourcePreferences.CopyData(RealDWG.Core.FactoryPreferences.CreateInstance<RealDWG.Core.ResourcePreferences>(Database));
            OperationPreferences.CopyData(RealDWG.Core.FactoryPreferences.CreateInstance<RealDWG.Core.OperationPreferences>(Database));
        }

        /// <summary>
        /// Opens the dictionary read-only in an open-close transaction and returns ObjectId.Null
        /// when the key is absent.
        /// </summary>
        private static ObjectId GetContainerId(Database database)
        {
            var containerId = Autodesk.AutoCAD.DatabaseServices.ObjectId.Null;
            using (var acTrans = database.TransactionManager.StartOpenCloseTransaction())
            {
                var namedObjectDict = (DBDictionary)acTrans.GetObject(database.NamedObjectsDictionaryId, OpenMode.ForRead);
                if (namedObjectDict.Contains(ModelsContainerName))
                    containerId = namedObjectDict.GetAt(ModelsContainerName);
                acTrans.Commit();
            }

            return containerId;
        }

        /// <summary>
        /// Counts an absent entry and an effectively erased entry alike as no container.
        /// </summary>
        private static bool Has(Database database, out ObjectId containerId)
        {
            containerId = GetContainerId(database);
            if (containerId.IsNull || containerId.IsEffectivelyErased)
                return false;
            return true;
        }

        internal static bool
            Has(Database database) =>
            Has(database, out _);

        /// <summary>
        /// With no cached wrapper, constructs one, which creates a container. With a cached
        /// wrapper, it must belong to the same factory model, or InvalidOperationException is
        /// thrown; it is then repointed at a newly created container.
        /// </summary>
        private static void Update(API.FactoryDWGModel factoryModel, Database database, ref ModelsContainer modelsContainer)
        {
            if (modelsContainer == null)
            {
                modelsContainer = new ModelsContainer(factoryModel, database);
                return;
            }

            if (factoryModel != modelsContainer.FactoryModel)
                throw new InvalidOperationException();

            modelsContainer.m_objectId = Create(database);

            // Clearing these caches makes DefaultRootResource and RootResourceInstance rebuild
            // against the new container on their next read.
            modelsContainer.m_defaultRootClass = null;
            modelsContainer.m_rootResource     = null;
        }

        /// <summary>
        /// Has three outcomes. With no live container, a new one is created through Update. With a
        /// live container and no cache, the stored container is wrapped. With a live container and
        /// a cached wrapper, the cache is returned as is.
        /// </summary>
        internal static ModelsContainer Get(API.FactoryDWGModel factoryModel, Database database, ref ModelsContainer modelsContainer)
        {
            var containerExists = Has(database, out var containerId);
            if(!containerExists)
            {
                Update(factoryModel, database, ref modelsContainer);
                return modelsContainer;
            }
            if(modelsContainer == null)
            {
                var dbObjectId = new ObjectId<DBObject>(containerId);
                // A proxy entry cannot be used as a Container, so in that case a new Container is
                // created, which replaces the entry under the same key.
                var isModelsContainerProxy = dbObjectId.Use(obj => obj.IsAProxy);
                
                if (isModelsContainerProxy)
                    modelsContainer = new ModelsContainer(factoryModel, database);
                else
                    modelsContainer = new ModelsContainer(factoryModel, new ObjectId<Container>(containerId));
            }

            return modelsContainer;
        }

        /// <summary>
        /// Invoke the given event handler
        /// </summary>
        private void AddQueueEvent<TEventArgs>(EventHandler<TEventArgs> theAction, object sender, TEventArgs args)
            where TEventArgs : EventArgs
        {
            // Invokes the handler synchronously on the calling thread; nothing is queued. Callers
            // guarantee the handler is non-null, either through a default delegate or an explicit
            // check.
            theAction(sender, args);
        }

        /// <summary>
        /// Created on first access and cached until Update resets it.
        /// </summary>
        public ResourceClass DefaultRootResource
            => m_defaultRootClass ?? ( m_defaultRootClass = new ResourceClass(this));
        /// <summary>
        /// Preferences live on the default root class, so reading or writing them creates that
        /// class if needed.
        /// </summary>
        public ResourcePreferences ResourcePreferences
        {
            get => DefaultRootResource.Preferences;
            set => DefaultRootResource.Preferences = value;
        }

        /// <summary>
        /// The serializer reads this private property and writes a snapshot list of the root
        /// resource's ChildInstances as Stations, first in order.
        /// </summary>
        [DataMember(Name = "Stations", Order = 0)]
        private IList<ResourceInstance> _ResourceInstanceList =>
            RootResourceInstance.ChildInstances.ToList();

        public ObjectId<Resource> ResourceRootId =>
            ObjectId.Use(modelContainer => modelContainer.ResourceRootId);

        /// <summary>
        /// Copied into a new list on every read, so callers do not share the container's
        /// collection.
        /// </summary>
        public IList<ObjectId<ProcessStation>> ProcessStationRootIds =>
            ObjectId.Use(dwgContainer => dwgContainer.ProcessStationRoots).ToList();

        public IList<ObjectId<ProcessOperation>> ProcessOperationRootIds =>
            ObjectId.Use(dwgContainer => dwgContainer.ProcessOperationRoots).ToList();

        public ResourceInstance RootResourceInstance
        {
            get
            {
                // Built from ResourceRootId on first access and then reused until Update clears
                // it.
                if (m_rootResource == null)
                    m_rootResource = new ResourceInstance(this, ResourceRootId);
                return m_rootResource;
            }
        }

        /// <summary>
        /// Searches only the children of the resource root. Because LINQ is lazy, instances are
        /// constructed only up to the first match, and null is returned when nothing matches.
        /// </summary>
        private ResourceInstance FindResourceInstance(Predicate<ObjectId<Resource>> selector)
        {
            var children = ResourceRootId.Use(r => r.Children);
            var rootResourceInstanceCandidates = children
                                                         .Where(child => selector(child))
                                                         .Select(child => new ResourceInstance(this, child));

            return rootResourceInstanceCandidates.FirstOrDefault();
        }

        public ResourceInstance FindResourceInstance(ObjectId objId)
            => FindResourceInstance(child => child == objId);

        /// <summary>
        /// Opens each child to read its Guid, so this overload costs more than the id or handle
        /// overloads.
        /// </summary>
        public ResourceInstance FindResourceInstance(Guid id)
            => FindResourceInstance(child => child.Use(r => r.Guid) == id);

        public ResourceInstance FindResourceInstance(long handle)
            => FindResourceInstance(child => child.Handle.Value == handle);

        /// <summary>
        /// Raised directly rather than through AddQueueEvent; both paths run synchronously.
        /// </summary>
        internal void FireFactoryObjectRenamed(FactoryObject facObj)
            => FactoryObjectRenamed(this, new ObjectModifiedEventArgs<FactoryObject>(ModifyCode.Edit, facObj));

        internal void FireResourceCreated(ResourceInstance ri)
            => AddQueueEvent(ResourceInstanceContainerModified, this, new ObjectContainerModifiedEventArgs<ResourceInstance>(API.ModifyCode.Create, ri));

        /// <summary>
        /// Raises the container-level event with Edit, whereas FireResourceInstanceModified raises
        /// the per-object event.
        /// </summary>
        internal void FireResourceModified(ResourceInstance ri)
            => AddQueueEvent(ResourceInstanceContainerModified, this, new ObjectContainerModifiedEventArgs<ResourceInstance>(API.ModifyCode.Edit, ri));

        internal void FireResourceInstanceModified(ResourceInstance ri)
            => AddQueueEvent(ResourceInstanceModified, this, new ObjectModifiedEventArgs<ResourceInstance>(API.ModifyCode.Edit, ri));

        public OperationPreferences OperationPreferences
        {
            // Loaded from the database on first read; the setter stores the given object and saves
            // it immediately.
            get => m_operationPreferences ?? (m_operationPreferences = FactoryPreferences.CreateInstance<OperationPreferences>(Database));
            set
            {
                m_operationPreferences = value;
                m_operationPreferences.Save();
            }
        }

        /// <summary>
        /// Serialized as Routings, third in order. Each root is followed by its AllChildInstances;
        /// for example, roots A (children A1, A2) and B give [A, A1, A2, B].
        /// </summary>
        [DataMember(Name = "Routings", Order = 2)]
        public IEnumerable<OperationInstance> OperationInstanceList
        {
            get
            {
                var returnCol = new List<OperationInstance>();
                foreach (var rootObj in RootOperationInstances)
                {
                    returnCol.Add(rootObj);
                    returnCol.AddRange(rootObj.AllChildInstances);
                }
                return returnCol;
            }
        }

        public IEnumerable<ObjectId<Operation>> OperationRoots =>
            ObjectId.Use(dwgContainer => dwgContainer.OperationRoots);

        /// <summary>
        /// Each enumeration re-reads the root ids and wraps them anew with ToInstance.
        /// </summary>
        public IEnumerable<OperationInstance> RootOperationInstances => OperationRoots
                                                                       .Select(id => id.ToInstance(this));

        /// <summary>
        /// Follows the NextOperation link to its end instance, and returns null when there is no
        /// next operation.
        /// </summary>
        private static OperationInstance GetNextOperationInstance(OperationInstance firstOperationInstance)
            => firstOperationInstance.NextOperation?.EndOperationInstance;

        private static bool RemoveRootOperation(Container c, OperationInstance operationInstance)
        {
            // If the id is not a root of this container, it returns false before anything is
            // erased.
            var removed = c.RemoveOperationRoot(operationInstance.ObjectId);
            if (!removed)
                return false;

            var currentOpInstance = operationInstance;
            var listOfOperations = new List<OperationInstance> { currentOpInstance };
            // Collects the given instance, its root instance and each instance reached by
            // following next links from that root, then erases them all in one EraseItems call.
            var rootOperation = currentOpInstance.RootOperationInstance;
            if (rootOperation != null)
            {
                currentOpInstance = rootOperation;
                listOfOperations.Add(currentOpInstance);
                while (true)
                {
                    var nextOpInstance = GetNextOperationInstance(currentOpInstance);
                    if (nextOpInstance == null)
                        break;

                    listOfOperations.Add(nextOpInstance);
                    currentOpInstance = nextOpInstance;
                }
            }

            OperationInstance.EraseItems(listOfOperations);

            return true;
        }

        public bool RemoveRootOperation(OperationInstance operationInstance)
        {
            // Deleting is raised before the container is opened for write, even if the instance
            // turns out not to be a root. Deleted is raised only when removal succeeded.
            FireOperationInstanceContainerModified(operationInstance, API.ModifyCode.Deleting);

            var success = ObjectId.UseForWrite(c => RemoveRootOperation(c, operationInstance));
            if (success) FireOperationInstanceContainerModified(operationInstance, API.ModifyCode.Deleted);

            return success;
        }

        /// <summary>
        /// Full container event: An RoutingInstance was created, erased, or otherwise modified
        /// </summary>
        public event EventHandler<ObjectContainerModifiedEventArgs<OperationInstance>> OperationInstanceContainerModified;

        public event EventHandler<ObjectModifiedEventArgs<OperationInstance>> OperationInstanceModified;

        internal void FireOperationInstanceContainerModified(OperationInstance operation, API.ModifyCode modifyCode)
        {
            // These events have no default delegate, so the null check prevents AddQueueEvent from
            // invoking null.
            if(OperationInstanceContainerModified != null)
                AddQueueEvent(OperationInstanceContainerModified, this, new ObjectContainerModifiedEventArgs<OperationInstance>(modifyCode, operation));
        }

        internal void FireOperationInstanceModified(OperationInstance operation, API.ModifyCode modifyCode)
        {
            if(OperationInstanceModified != null)
                AddQueueEvent(OperationInstanceModified, this, new ObjectModifiedEventArgs<OperationInstance>(modifyCode, operation));
        }

        public bool RemoveRootProductInstance(ProductInstance productInstance)
        {
            // Membership is checked with a read open first, so no events fire for a product that
            // is not a root. The return value reports membership, not whether the write succeeded.
            var result = ObjectId.Use(dwgContainer => dwgContainer.ContainsProductRoot(productInstance.ObjectId));
            if (result)
            {
                FireProductInstanceContainerModified(productInstance, API.ModifyCode.Deleting);
                var success = ObjectId.UseForWrite(dwgContainer => dwgContainer.RemoveProductRoot(productInstance.ObjectId));
                if (success) FireProductInstanceContainerModified(productInstance, API.ModifyCode.Deleted);
            }

            return result;
        }
        
        public ProductInstance FindRootProductInstance(long handle)
        {
            // When no handle matches, FirstOrDefault yields a default id; the IsNull and IsValid
            // checks turn that into a null return.
            var objId = ProductRoots.FirstOrDefault(p => p.Handle.Value == handle);
            if (objId != null && !objId.IsNull && objId.IsValid) return new ProductInstance(this, objId);
            return null;
        }

        /// <summary>
        /// Serialized as Products, second in order, with each root followed by all its child
        /// instances.
        /// </summary>
        [DataMember(Name = "Products", Order = 1)]
        private IEnumerable<ProductInstance> _ProductInstanceList
        {
            get
            {
                var returnCol = new List<ProductInstance>();
                foreach (var productObjId in ProductRoots)
                {
                    var rootObj = new ProductInstance(this, productObjId);
                    returnCol.Add(rootObj);
                    returnCol.AddRange(rootObj.AllChildInstances);
                }
                return returnCol;
            }
        }

        public IEnumerable<ObjectId<Product>> ProductRoots => ObjectId.Use(dwgContainer => dwgContainer.ProductRoots);

        /// <summary>
        /// Full container event: A ProductInstance was created, erased, or otherwise modified
        /// </summary>
        public event EventHandler<ObjectContainerModifiedEventArgs<ProductInstance>> ProductInstanceContainerModified;

        internal void FireProductInstanceContainerModified(ProductInstance product, API.ModifyCode modifyCode)
        {
            if (ProductInstanceContainerModified != null)
                AddQueueEvent(ProductInstanceContainerModified, this, new ObjectContainerModifiedEventArgs<ProductInstance>(modifyCode, product));
        }

        /// <summary>
        /// Reports an edit to the connection between the source and destination instances.
        /// </summary>
        internal void FireResourceConnectionModified(ResourceInstance source, ResourceInstance dest)
            => AddQueueEvent(ResourceConnectionModified, this, new ConnectionModifiedEventArgs<ResourceInstance>(ModifyCode.Edit, source, dest));

        /// <summary>
        /// Uses the container-level event with Deleted only; no Deleting notice is raised for
        /// resources here.
        /// </summary>
        internal void FireResourceDeleted(ResourceInstance ri)
            => AddQueueEvent(ResourceInstanceContainerModified, this, new ObjectContainerModifiedEventArgs<ResourceInstance>(ModifyCode.Deleted, ri));
    }
}
