using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Factory.AutoCAD.DatabaseServices;
using Autodesk.Factory.AutoCAD.Models;
using Autodesk.Factory.AutoCAD.Runtime;
using Autodesk.Factory.Core.Utilities;
using Autodesk.Factory.Linq;

namespace Autodesk.Factory.Models
{
    /// <summary>
    /// Wrapper for a resource instance in a storyboard. By itself, modifications to a resource instance are not persisted 
    /// until the StoryboardSet is saved.
    /// </summary>
    [DataContract(Name = "Station")]
    public sealed class ResourceInstance : FactoryObject<Resource>
    {
        private ResourceInstance m_parentInstance;
        private Representation2DData m_representation2DData;

        /// <summary>
        /// Wraps an existing resource of the given models container.
        /// </summary>
        /// <param name="parentContainer">The parent models container</param>
        /// <param name="objectId">The id of the existing resource</param>
        internal ResourceInstance(ModelsContainer parentContainer, ObjectId<Resource> objectId)
            : base(parentContainer, objectId)
        {
        }

        /// <summary>
        /// Creates a duplicate of the source process station and adds it to the parent container
        /// returns the ObjectID of the newly created process station
        /// </summary>
        /// <param name="parentContainerId">The id of the parent container</param>
        /// <param name="sourceID">ObjectID of the source porces station</param>
        public static ObjectId<ProcessStation> DuplicateProcessStation(
            ObjectId<Container> parentContainerId, ObjectId<ProcessStation> sourceID)
        {
            using (var tm = parentContainerId.Database.TransactionManager.StartTransaction())
            {
                // Create new with Source station's data
                var createdDWGProcessStation = new ProcessStation
                {
                    DisplayName = string.Format(Autodesk.Factory.Models.Properties.Resources.Duplicate_Process_StaionOperation_Display_Name_Format, sourceID.Use(p => p.DisplayName)),
                    AssetName = sourceID.Use(p => p.AssetName),
                    Category = sourceID.Use(p => p.Category),
                    DefaultTask = sourceID.Use(p => p.DefaultTask),
                    IgnoreScheduleWhenUnavailable = sourceID.Use(p => p.IgnoreScheduleWhenUnavailable),
                    IsOn = sourceID.Use(p => p.IsOn),
                    Schedule = sourceID.Use(p => p.Schedule),
                };
                //Add station to parentContainer
                parentContainerId.UseForWrite(c => c.AddProcessStationRoot(createdDWGProcessStation));
                // The new station's id is taken after AddProcessStationRoot and before the
                // transaction commits. If the transaction is disposed without Commit, the station
                // and its link to the container are rolled back together.
                var newObjectId = new ObjectId<ProcessStation>(createdDWGProcessStation.ObjectId);

                tm.AddNewlyCreatedDBObject(createdDWGProcessStation, true);
                tm.Commit();

                return newObjectId;
            }
        }

        /// <summary>
        /// Creates a new DWG native ProcessStation object that between DB resident it is set as a root process station of the provided container
        /// </summary>
        /// <param name="displayName">The object displayName"/></param>
        /// <param name="parentContainerId">The id of the parent container</param>
        public static ObjectId<ProcessStation> CreateProcessStation(ObjectId<Container> parentContainerId, String displayName)
        {
            using (var tm = parentContainerId.Database.TransactionManager.StartTransaction())
            {
                var createdDWGProcessStation = new ProcessStation { DisplayName = displayName };

                //Add station to parentContainer
                parentContainerId.UseForWrite(c => c.AddProcessStationRoot(createdDWGProcessStation));
                var newObjectId = new ObjectId<ProcessStation>(createdDWGProcessStation.ObjectId);
                tm.AddNewlyCreatedDBObject(createdDWGProcessStation, true);
                tm.Commit();

                return newObjectId;
            }
        }

        /// <summary>
        /// Delete a ProcessStationConnection from the provided Container
        /// Returns true if the object was found and removed
        /// </summary>
        public static Boolean RemoveProcessStationConnection(ObjectId<Container> parentContainerId, ObjectId<ProcessStationConnection> connectionId)
        {
            // The removal is made inside this transaction and kept by its Commit.
            using (var tm = parentContainerId.Database.TransactionManager.StartTransaction())
            {
                var wasRemoved = parentContainerId.UseForWrite(c => c.RemoveProcessStationConnectionRoot(connectionId));
                tm.Commit();
                return wasRemoved;
            }
        }

        /// <summary>
        /// Creates a new DWG native ProcessStationConnection object that between DB resident it is set as a root process station of the provided container
        /// </summary>
        public static ObjectId<ProcessStationConnection> CreateProcessStationConnection(ObjectId<Container> parentContainerId, String displayName)
        {
            using (var tm = parentContainerId.Database.TransactionManager.StartTransaction())
            {
                var createdDWGProcessStationConnection = new ProcessStationConnection { DisplayName = displayName };

                //Add connection to parentContainer
                parentContainerId.UseForWrite(c => c.AddProcessStationConnectionRoot(createdDWGProcessStationConnection));
                var newObjectId = new ObjectId<ProcessStationConnection>(createdDWGProcessStationConnection.ObjectId);
                tm.AddNewlyCreatedDBObject(createdDWGProcessStationConnection, true);
                tm.Commit();

                return newObjectId;
            }
        }
        /// <summary>
        /// Creates a duplicate of a ProcessStationConnection and adds it to the parent container
        /// Returns the ObjectID of the newly created connection
        /// </summary>
        public static ObjectId<ProcessStationConnection> DuplicateProcessStationConnection(
            ObjectId<Container> parentContainerId, ObjectId<ProcessStationConnection> sourceID)
        {
            // Only the source id is checked. A null container id fails later, when its Database is
            // read.
            if (sourceID.IsNull)
                throw new ArgumentNullException("sourceID");

            using (var tm = parentContainerId.Database.TransactionManager.StartTransaction())
            {
                var createdDWGProcessStationConnection = new ProcessStationConnection
                {
                    DisplayName = string.Format(Autodesk.Factory.Models.Properties.Resources.Duplicate_Process_StaionOperation_Display_Name_Format, sourceID.Use(p => p.DisplayName)),

                    BatchSize = sourceID.Use(p => p.BatchSize),
                    CostRate = sourceID.Use(p => p.CostRate),
                    IsBidirectional = sourceID.Use(p => p.IsBidirectional),
                    IsContinuous = sourceID.Use(p => p.IsContinuous),
                    LoadTime = sourceID.Use(p => p.LoadTime),
                    Speed = sourceID.Use(p => p.Speed),
                    TransportationTime = sourceID.Use(p => p.TransportationTime),
                    TransportationType = sourceID.Use(p => p.TransportationType),
                    UnloadTime = sourceID.Use(p => p.UnloadTime),
                };

                //Add connection to parentContainer
                parentContainerId.UseForWrite(c => c.AddProcessStationConnectionRoot(createdDWGProcessStationConnection));
                var newObjectId = new ObjectId<ProcessStationConnection>(createdDWGProcessStationConnection.ObjectId);

                tm.AddNewlyCreatedDBObject(createdDWGProcessStationConnection, true);
                tm.Commit();
                return newObjectId;
            }
        }

        /// <summary>
        /// Creates a duplicate of a ProcessTask and adds it to the parent process station (which can be in another container).
        /// Returns the ObjectID of the new process task.
        /// </summary>
        public static ObjectId<ProcessTask> DuplicateProcessTask(
            ObjectId<Container> parentContainerId, ObjectId<ProcessStation> processStation,
            ObjectId<ProcessTask> sourceID)
        {
            // The transaction is started from the container's database, while the task is added to
            // processStation. Both must belong to the same database.
            using (var tm = parentContainerId.Database.TransactionManager.StartTransaction())
            {
                var createdDWGProcessTask = new ProcessTask
                {
                    DisplayName = sourceID.Use(p => p.DisplayName),
                    CostRate = sourceID.Use(p => p.CostRate),
                    ProcessTime = sourceID.Use(p => p.ProcessTime),
                    SetupTime = sourceID.Use(p => p.SetupTime),
                    TaskType = sourceID.Use(p => p.TaskType),
                };
                // we add the new task to the process station provided
                processStation.UseForWrite(p => p.AddTask(createdDWGProcessTask));
                tm.AddNewlyCreatedDBObject(createdDWGProcessTask, true);

                tm.Commit();
                // Return the ObjectID of the task
                return new ObjectId<ProcessTask>(createdDWGProcessTask.ObjectId);
            }
        }
        /// <summary>
        /// Creates a new ProcessTask and adds it to the parent process station (which can be in another container).
        /// Returns the ObjectID of the new process task.
        /// </summary>
        public static ObjectId<ProcessTask> CreateProcessTask(
            ObjectId<Container> parentContainerId, ObjectId<ProcessStation> processStation,
            String displayName)
        {
            using (var tm = parentContainerId.Database.TransactionManager.StartTransaction())
            {
                var createdDWGProcessTask = new ProcessTask
                {
                    DisplayName = displayName,
                };
                // we add the new task to the process station provided
                processStation.UseForWrite(p => p.AddTask(createdDWGProcessTask));
                tm.AddNewlyCreatedDBObject(createdDWGProcessTask, true);

                tm.Commit();
                // Return the ObjectID of the task
                return new ObjectId<ProcessTask>(createdDWGProcessTask.ObjectId);
            }
        }

        #region Constructor code
        /// <summary>
        /// Creates the underlying entity first and assigns it with the parent before pushing this entity in the database that
        /// only after that it was properly linked to the right parent.
        /// </summary>
        /// <param name="parentClass">The parent class</param>
        /// <param name="parentInstance">The parent refresentation</param>
        /// <param name="displayName">The object displayName"/></param>
        private ResourceInstance(ResourceClass parentClass, ResourceInstance parentInstance, string displayName)
            : base(parentClass.ParentContainer, Create(parentClass, parentInstance, displayName))
        {
            using (var tm = ObjectId.Database.TransactionManager.StartTransaction())
            {
                // Create has already linked the new resource as a child of parentInstance. This
                // sets the back-reference on the resource itself, so that Parent reads the same
                // way as the child link. parentInstance cannot be null here, because Create throws
                // on null first.
                ObjectId.UseForWrite(r => r.Parent = parentInstance.ObjectId); // So we are commiting whatever we created.
                // This clears the cached parent, so the next ParentInstance read rebuilds it from
                // the stored Parent id.
                m_parentInstance = null;

                tm.Commit();
            }
        }

        /// <summary>
        /// Create a new resource.
        /// </summary>
        /// <param name="parentClass">The resource class in the storyboard.</param>
        /// <param name="parentInstance">The parent resource for this process station.</param>
        /// <param name="displayName">The object displayName"/></param>
        public ResourceInstance(ResourceClass parentClass, String displayName, ResourceInstance parentInstance = null)
            : this(parentClass, parentInstance, displayName)
        {
            // This fires only for this public constructor. The private constructor does not fire,
            // so the copy constructor fires once, through this chain, before its cost rates are
            // copied in.
            FireResourceCreated(this);
        }

        /// <summary>
        /// When a resource is created, this gets called to inform the rest of the storyboard.
        /// </summary>
        /// <param name="newInst">The resource instance newly created.</param>
        private void FireResourceCreated(ResourceInstance newInst)
        {
            ParentContainer.FireResourceCreated(newInst);
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="modelsContainer">The parent models container</param>
        /// <param name="sourceInstance">The source object, retrieved from the <paramref name="modelsContainer"/></param>
        /// <param name="displayName">The object displayName"/></param>
        public ResourceInstance(ModelsContainer modelsContainer, ResourceInstance sourceInstance, String displayName)
            : this(modelsContainer.DefaultRootResource, displayName, modelsContainer.RootResourceInstance)
        {
            // These values are copied after the chained constructor has run. At that point the new
            // resource exists under the root resource instance and holds the class defaults, so
            // this overwrites those defaults with the source values. The identifier, base point
            // and representation entities are not copied.
            SetupCostRate = sourceInstance.SetupCostRate;
            // Mapped to ProcessingCostRate in AutoCAD.
            ProcessingCostRate = sourceInstance.ProcessingCostRate;
            IdleCostRate = sourceInstance.IdleCostRate;
            PercentUptime = sourceInstance.PercentUptime;
            EnergyConsumptionRate = sourceInstance.EnergyConsumptionRate;
        }

        private static void SetResourceDefaults(ResourceClass Class, Resource createdDWGResource)
        {
            // Hours per shift times the number of shifts gives the working hours in a day, as for
            // a new operation. The converter uses it to turn the preference rates into internal
            // values. Energy is converted without it.
            double hoursPerDay = Class.Preferences.HoursPerShift * Class.Preferences.NumberOfShifts;
            createdDWGResource.SetupCostRate = PropertyUnitConverter.ConvertToInternalValue(Class.Preferences.SetupCostRate, hoursPerDay);
            createdDWGResource.ProcessingCostRate = PropertyUnitConverter.ConvertToInternalValue(Class.Preferences.ProcessingCostRate, hoursPerDay);
            createdDWGResource.PercentUptime = Class.Preferences.PercentUptime;
            createdDWGResource.EnergyConsumptionRate = PropertyUnitConverter.ConvertToInternalValue(Class.Preferences.EnergyConsumptionCostRate);
        }

        private void SetResourceDefaults(Resource createdDWGResource)
        {
            SetResourceDefaults(Class, createdDWGResource);
        }

        /// <summary>
        /// Creates a new DWG native resouce object that between DB resident it is persisted as a socument REL.
        /// </summary>
        /// <param name="parentClass">The parent class</param>
        /// <param name="parentInstance">The parent resource</param>
        /// <param name="displayName">The object displayName"/></param>
        private static ObjectId<Resource> Create(ResourceClass parentClass, ResourceInstance parentInstance, string displayName)
        {
            // The new resource is always attached as a child of an existing instance, so a
            // root-level resource cannot be made through this path.
            if (parentInstance == null)
            {
                throw new ArgumentNullException("parentInstance");
            }

            var parentInstanceId = parentInstance.ObjectId;

            using (var tm = parentInstanceId.Database.TransactionManager.StartTransaction())
            {
                var createdDWGResource = new Resource { DisplayName = displayName };
                SetResourceDefaults(parentClass, createdDWGResource);
                //_Id['w'] means the object id is in write mode
                parentInstanceId['w'].AddChild(createdDWGResource);
                var newObjectId = new ObjectId<Resource>(createdDWGResource.ObjectId);

                tm.AddNewlyCreatedDBObject(createdDWGResource, true);
                tm.Commit();

                return newObjectId;
            }
        }
        #endregion

        #region Public interface

        /// <summary>
        /// The resource instance's identifier.
        /// </summary>
        [DataMember(Order = 0)]
        public String Identifier
        {
            get { return ObjectId.Use(r => r.Identifier); }
            set { ObjectId.UseForWrite(r => r.Identifier = value); }
        }

        /// <summary>
        /// The resource class.
        /// </summary>
        public ResourceClass Class
        {
            // Every instance reports the container's default root resource as its class. The class
            // is not stored per resource.
            get { return ParentContainer.DefaultRootResource; }
        }

        /// <summary>
        /// A list of child resources mapped as Object IDs internally - usually stored in Dwg REL entities.
        /// </summary>
        public IEnumerable<ObjectId<Resource>> Children
        {
            get { return ObjectId.Use(r => r.Children); }
        }

        /// <summary>
        /// A list of child resources as instances of classes
        /// </summary>
        public IEnumerable<ResourceInstance> ChildInstances
        {
            get
            {
                // This is lazily evaluated. Each enumeration builds new wrapper objects, so the
                // instances are not cached or shared between calls.
                return Children.Select(childId => new ResourceInstance(ParentContainer, childId));
            }
        }

        /// <summary>
        /// Removes a child object
        /// </summary>
        /// <param name="child">The child to be removed</param>
        /// <returns>If a child was found to remove and was able to remove it</returns>
        public bool RemoveChild(ResourceInstance child)
        {
            if (child == null) throw new ArgumentNullException("child");
            // The child is only detached and its Parent cleared. Its own children and the child
            // object itself are not erased here. The deletion event fires only when the removal
            // succeeds.
            var removeSuccessful = ObjectId.UseForWrite(r => r.RemoveChild(child.ObjectId));
            if (removeSuccessful)
            {
                child.ResetParentInstance();
                ParentContainer.FireResourceDeleted(child);
            }

            return removeSuccessful;
        }

        /// <summary>
        /// The containing resource.
        /// </summary>
        public ResourceInstance ParentInstance
        {
            get
            {
                // The parent wrapper is cached after the first lookup. Any code that changes
                // Parent must set m_parentInstance to null, or this keeps returning the old
                // parent.
                if (m_parentInstance == null)
                {
                    var parentId = ObjectId.Use(r => r.Parent);
                    if (parentId.IsNull)
                        return null;
                    m_parentInstance = new ResourceInstance(ParentContainer, parentId);
                }
                return m_parentInstance;
            }
        }
        private void ResetParentInstance()
        {
            var newParent = ObjectId<Resource>.Null;
            ObjectId.UseForWrite(r => r.Parent = newParent);
            m_parentInstance = null;
        }

        #endregion

        #region Local variables and utility functions

        private static Point3d? GetPosition(DBObject dbObj)
        {
            // An object that is not a BasePoint yields null rather than throwing.
            var factBasePoint = dbObj as BasePoint;
            return
                factBasePoint != null
                ? (Point3d?)factBasePoint.Position
                : null;
        }

        public static Point3d? GetNullableBasePoint(ObjectId<BasePoint>? basePointId)
        {
            if (basePointId == null)
                return null;

            var basePoint = basePointId.Value;
            // An erased base point is treated the same as no base point, so callers never read the
            // position of an erased object.
            if (basePoint.IsErased)
                return null;
            var retId = new ObjectId<DBObject>(basePoint.Id);
            return retId.Use(dbObj => GetPosition(dbObj));
        }

        private Point3d? AutoCADBasePoint
        {
            get
            {
                var resource = ObjectId;
                if (resource.IsErased)
                    return null;
                var basePointId = resource.Use(r => r.BasePointId);
                return GetNullableBasePoint(basePointId);
            }
        }

        [DataMember(Name = "BasePoint", Order = 5)]
        string _BasePoint
        {
            get
            {
                var point3d = AutoCADBasePoint;
                // When there is no base point, this gives an empty string. Otherwise the point is
                // formatted with two decimals in invariant culture, so reports do not depend on
                // the machine's locale.
                return point3d.HasValue != true ? string.Empty : point3d.Value.ToString("0.00", CultureInfo.InvariantCulture);
            }
            // The setter is empty on purpose. It exists only so the data contract can be
            // deserialized, and the base point is never restored from serialized data.
            set
            {
                // Needed to deserialize properly
            }
        }

        /// <summary>
        /// The base point of the resource instance.
        /// </summary>
        public Point3d? BasePoint
        {
            get
            {
                return AutoCADBasePoint;
            }
        }

        /// <summary>
        /// The Size of the resource entity
        /// maintained for XLS reports ,will be empty for new file format , V12 sbr
        /// </summary>
        [DataMember(Name = "Size", Order = 6)]
        private string Size
        {
            get
            {
                var entities = GetRepresentation2DEntities();
                // Without 2D entities the size is an empty string, and GetExtents3d is never
                // called on an empty set.
                if (entities.IsEmpty())
                    return string.Empty;

                var extents = GeometryUtils.GetExtents3d(entities);

                var width = extents.MaxPoint.X - extents.MinPoint.X;
                var depth = extents.MaxPoint.Y - extents.MinPoint.Y;
                var height = extents.MaxPoint.Z - extents.MinPoint.Z;

                // The format is width x depth x height, taken from the extents along X, Y and Z.
                // For example, 2.5 by 1 by 0 gives 2.50x1.00x0.00.
                return width.ToString("0.00", CultureInfo.InvariantCulture) + "x" 
                    + depth.ToString("0.00", CultureInfo.InvariantCulture) + "x" 
                    + height.ToString("0.00", CultureInfo.InvariantCulture);
            }
            //Needed to de-serialize properly
            set { }
        }

        /// <summary>
        /// Gets the representation 2D data of the resource instance. Every instance has a 
        /// Representation2D as long as the FACTORYRESOURCE is a valid object and there is no need 
        /// to re-create the object when the data is updated.
        /// </summary>
        /// <returns>A representation 2D with reference of this instance</returns>
        public Representation2DData Representation2DData
        {
            get
            {
                // if we do not have a instance to be referenced then refresh the representation
                // Note: no need to refresh loca variable , since Representation2dData talks to the AutoCAD resource directly
                if (m_representation2DData == null)
                {
                    m_representation2DData = new Representation2DData(this, ObjectId.Use(r => r.Entities));
                }
                return m_representation2DData;
            }
        }
        internal void SetRepresentation2DEntities(ObjectId[] entities)
        {
            ObjectId.UseForWrite(r => r.Entities = entities);
            //Inform the rest of the software that a viewable graphical entity attached to the resource has been modified
            if (entities.Any())
                ParentContainer.FireResourceInstanceModified(this);
        }
        internal ObjectId[] GetRepresentation2DEntities()
        {
            return ObjectId.Use(r => r.Entities);
        }
        internal long BasePointHandle
        {
            get
            {
                var basePoint = ObjectId.Use(r => r.BasePointId);
                if (!basePoint.HasValue)
                    return 0;

                var basePointOid = basePoint.Value;
                if (basePointOid.IsErased)
                    return 0;

                // A handle is returned only for a live object whose DXF class is FACTBASEPOINT.
                // Every other case gives 0, so 0 means there is no usable base point.
                if (basePointOid.ObjectClass.DxfName != "FACTBASEPOINT")
                    return 0;

                return basePointOid.Handle.Value;

            }
        }
        #endregion  //Local variables and utility functions

        #region properties mapping to DWG properties that are serialized through DWG REL entities


        /// <summary>
        /// The setup handling cost rate of the station in local currency per unit time.
        /// </summary>
        [DataMember(Order = 1)]
        public double SetupCostRate
        {
            get { return ObjectId.Use(r => r.SetupCostRate); ; }
            set { ObjectId.UseForWrite(r => r.SetupCostRate = value); }
        }

        /// <summary>
        /// The processing cost rate of the station in local currency per unit time.
        /// </summary>
        [DataMember(Order = 2)]
        public double ProcessingCostRate
        {
            get { return ObjectId.Use(r => r.ProcessingCostRate); ; }
            set { ObjectId.UseForWrite(r => r.ProcessingCostRate = value); }
        }

        /// <summary>
        /// The idle cost rate of the station in local currency per unit time.
        /// </summary>
        public double IdleCostRate
        {
            get { return ObjectId.Use(r => r.IdleCostRate); ; }
            set { ObjectId.UseForWrite(r => r.IdleCostRate = value); }
        }

        /// <summary>
        /// The percent uptime of the station [1-100].
        /// </summary>
        [DataMember(Order = 3)]
        public Double PercentUptime
        {
            get { return ObjectId.Use(r => r.PercentUptime); }
            set { ObjectId.UseForWrite(r => r.PercentUptime = value); }
        }

        /// <summary>
        /// The tool energy consumption rate while the station is processing or performing setup in W.
        /// </summary>
        [DataMember(Order = 4)]
        public double EnergyConsumptionRate
        {
            get { return ObjectId.Use(r => r.EnergyConsumptionRate); ; }
            set { ObjectId.UseForWrite(r => r.EnergyConsumptionRate = value); }
        }

        /// <summary>
        /// The number of working hours per shift.
        /// </summary>
        public double HoursPerShift
        {
            // HoursPerShift and NumberOfShifts live in the shared class preferences. Setting them
            // on one instance changes them for every instance of that class, and also changes the
            // defaults given to resources created later.
            get { return Class.Preferences.HoursPerShift; }
            set { Class.Preferences.HoursPerShift = value; }
        }

        /// <summary>
        /// The number of worker shifts per year.
        /// </summary>
        public int NumberOfShifts
        {
            get { return Class.Preferences.NumberOfShifts; }
            set { Class.Preferences.NumberOfShifts = value; }
        }
        #endregion // properties mapping to DWG properties that are serialized through DWG REL entities
    }
}
