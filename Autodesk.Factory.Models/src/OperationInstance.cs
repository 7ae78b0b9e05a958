using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Factory.AutoCAD.DatabaseServices;
using Autodesk.Factory.AutoCAD.Models;
using Autodesk.Factory.Core.Utilities;
using Autodesk.Factory.Models.API;
using Autodesk.Factory.Models.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Autodesk.Factory.Models
{
    [DataContract(Name = "Operation", Namespace = "http://schemas.datacontract.org/2004/07/Autodesk.Factory.Models")]
    public sealed class OperationInstance : FactoryObject<Operation>
    {
        internal OperationInstance(ModelsContainer parentContainer, ObjectId<Operation> objectId)
            : base(parentContainer, objectId)
        {
            // do nothing
        }

        static ObjectId<Operation> Create(ModelsContainer parentContainer, string displayName)
        {
            var database = parentContainer.Database;
            // Everything runs in one transaction. If an exception stops it before the commit, the
            // new operation is not added to the database.
            using (var transaction = database.TransactionManager.StartTransaction())
            {
                var createdDWGOperation = new Operation { DisplayName = displayName };
                SetOperationDefaults(parentContainer, createdDWGOperation);
                // The container stores the new operation, which gives it an ObjectId. The id is
                // read only after this call.
                parentContainer.ObjectId.UseForWrite(c => c.AddOperationRoot(createdDWGOperation));
                var objectId = new ObjectId<Operation>(createdDWGOperation.ObjectId);
                transaction.AddNewlyCreatedDBObject(createdDWGOperation, true);
                transaction.Commit();
                return objectId;
            }
        }

        public static ObjectId<ProcessOperation> CreateProcessOperation(ObjectId<Container> parentContainerId, string displayName)
        {
            var database = parentContainerId.Database;
            using (var transaction = database.TransactionManager.StartTransaction())
            {
                var createdDWGOperation = new ProcessOperation { DisplayName = displayName };
                SetOperationDefaults(parentContainerId, createdDWGOperation);
                parentContainerId.UseForWrite(c => c.AddProcessOperationRoot(createdDWGOperation));
                var objectId = new ObjectId<ProcessOperation>(createdDWGOperation.ObjectId);
                transaction.AddNewlyCreatedDBObject(createdDWGOperation, true);
                transaction.Commit();
                return objectId;
            }
        }

        public static ObjectId<ProcessOperation> DuplicateProcessOperation(ObjectId<Container> parentContainerId,
            ObjectId<ProcessOperation> sourceID)
        {
            var database = parentContainerId.Database;
            using (var transaction = database.TransactionManager.StartTransaction())
            {
                // Every field is copied from the source through a separate read, and the parent is
                // copied as well. The display name goes through a resource format string. The
                // ProcessOperation defaults are not applied here, because the copied values take
                // their place.
                var createdDWGOperation = new ProcessOperation
                {
                    DisplayName =
                        string.Format(Resources.Duplicate_Process_StaionOperation_Display_Name_Format,
                            sourceID.Use(p => p.DisplayName)),
                    ArrivalInterval = sourceID.Use(p => p.ArrivalInterval),
                    BufferSize = sourceID.Use(p => p.BufferSize),
                    Category = sourceID.Use(p => p.Category),
                    ConnectionDistributionType = sourceID.Use(p => p.ConnectionDistributionType),
                    DesiredProductionRateUnitPerDay = sourceID.Use(p => p.DesiredProductionRateUnitPerDay),
                    DesiredProductionRateUnitPerMin = sourceID.Use(p => p.DesiredProductionRateUnitPerMin),
                    InfiniteParts = sourceID.Use(p => p.InfiniteParts),
                    MTBF = sourceID.Use(p => p.MTBF),
                    MTTR = sourceID.Use(p => p.MTTR),
                    Parent = sourceID.Use(p => p.Parent),
                    ProcessingTime = sourceID.Use(p => p.ProcessingTime),
                    Quantity = sourceID.Use(p => p.Quantity),
                    SetupTime = sourceID.Use(p => p.SetupTime),
                    Tag = sourceID.Use(p => p.Tag),
                    ProcessingTimeDistribution = sourceID.Use(p => p.ProcessingTimeDistribution),
                    SetupTimeDistribution = sourceID.Use(p => p.SetupTimeDistribution),
                    MTTRDistribution = sourceID.Use(p => p.MTTRDistribution),
                    MTBFDistribution = sourceID.Use(p => p.MTBFDistribution),
                    ArrivalIntervalDistribution = sourceID.Use(p => p.ArrivalIntervalDistribution)
                };
                parentContainerId.UseForWrite(c => c.AddProcessOperationRoot(createdDWGOperation));
                var objectId = new ObjectId<ProcessOperation>(createdDWGOperation.ObjectId);
                transaction.AddNewlyCreatedDBObject(createdDWGOperation, true);
                transaction.Commit();
                return objectId;
            }
        }

        /// <summary>
        /// The bool parameter only tells this overload apart from the public one. It lets Create
        /// run inside the base constructor call.
        /// </summary>
        private OperationInstance(ModelsContainer parentContainer, string displayName, bool unusedInternal)
            : base(parentContainer, Create(parentContainer, displayName))
        {
            // do nothing
        }

        /// <summary>
        /// Constructs a new operation object and inserts it into the chart.
        /// </summary>
        /// <param name="parentContainer"></param>
        /// <param name="displayName"></param>
        public OperationInstance(ModelsContainer parentContainer, string displayName)
            : this(parentContainer, displayName, true)
        {
            // The public constructor also tells the view that a new operation was added.
            ParentContainer.FireOperationInstanceContainerModified(
                this, ModifyCode.Create);
        }

        private static void SetOperationDefaults(ModelsContainer parentContainer,
            Operation createdDWGOperation)
        {
            var ops = parentContainer.OperationPreferences;
            // Shift length times number of shifts gives the working hours in a day, for example 8
            // h × 2 shifts = 16 h. The converters use this figure whenever they move between days
            // and smaller units.
            var hoursPerDay = parentContainer.ResourcePreferences.HoursPerShift *
                              parentContainer.ResourcePreferences.NumberOfShifts;

            // Time preferences are stored in days, so the length of a working day is passed along
            // for each conversion.
            createdDWGOperation.SetupTime =
                Core.Utilities.PropertyUnitConverter.Convert(ops.CurrentOperation.OperationProps.SetupTime,
                    Core.Utilities.TimeUnit.Days, hoursPerDay);

            createdDWGOperation.ProcessingTime =
                Core.Utilities.PropertyUnitConverter.Convert(ops.CurrentOperation.OperationProps.ProcessingTime,
                    Core.Utilities.TimeUnit.Days, hoursPerDay);

            createdDWGOperation.DesiredProductionRateUnitPerDay = ops.DesiredProductionRate.Value;
            createdDWGOperation.DesiredProductionRateUnitPerMin = Core.Utilities.PropertyUnitConverter.Convert(
                ops.DesiredProductionRate, Core.Utilities.CostRateUnit.PerMin, hoursPerDay);

            // The per-minute field is always converted from the preference. The per-day field
            // keeps the preference value when it is already per day, and is otherwise converted
            // over the working day.
            if (ops.DesiredProductionRate.Unit.ToDisplayString() != Utils.Properties.Resources.Units_CostRate_PerDay_Long)
            {
                createdDWGOperation.DesiredProductionRateUnitPerDay = Core.Utilities.PropertyUnitConverter.Convert(
                    ops.DesiredProductionRate, Core.Utilities.CostRateUnit.PerDay, hoursPerDay);
            }

            createdDWGOperation.OperationType = ops.CurrentOperation.OperationID;

            // transportation
            createdDWGOperation.NextOperation.CostRate =
                Core.Utilities.PropertyUnitConverter.Convert(ops.CurrentTransportation.TransportationProps.MaterialCostRate,
                    Core.Utilities.CostRateUnit.PerMin, hoursPerDay);
            createdDWGOperation.NextOperation.Speed =
                Core.Utilities.PropertyUnitConverter.Convert(ops.CurrentTransportation.TransportationProps.MaterialTravelSpeed,
                    Core.Utilities.SpeedUnit.PerMin);
            createdDWGOperation.NextOperation.LoadTime =
                Core.Utilities.PropertyUnitConverter.Convert(ops.CurrentTransportation.TransportationProps.LoadTime,
                    Core.Utilities.TimeUnit.Days, hoursPerDay);
            createdDWGOperation.NextOperation.UnloadTime =
                Core.Utilities.PropertyUnitConverter.Convert(ops.CurrentTransportation.TransportationProps.UnloadTime,
                    Core.Utilities.TimeUnit.Days, hoursPerDay);
            createdDWGOperation.NextOperation.TransportationType =
                ops.CurrentTransportation.TransportationID;
            createdDWGOperation.NextOperation.IsBidirectional =
                ops.CurrentTransportation.TransportationProps.IsBidirectional;
            createdDWGOperation.NextOperation.IsContinuous =
                ops.CurrentTransportation.TransportationProps.IsContinuous;
            // Transport settings are kept on the new operation's outgoing connection, so they
            // apply to the link that leaves this step.
            createdDWGOperation.NextOperation.PathMode = ConnectionMode.Autodefined;
        }

        private void SetOperationDefaults(Operation createdDWGOperation)
        {
            SetOperationDefaults(ParentContainer, createdDWGOperation);
        }

        /// <summary>
        /// Process stations get fixed defaults rather than values from preferences: one unit of
        /// setup and processing time, and first-available routing. The container id is not used.
        /// </summary>
        private static void SetOperationDefaults(ObjectId<Container> parentContainerId,
            ProcessOperation createdDWGOperation)
        {
            createdDWGOperation.SetupTime = 1.0;
            createdDWGOperation.ProcessingTime = 1.0;
            // This points to a fixed identifier declared at the bottom of the class.
            createdDWGOperation.ConnectionDistributionType = FirstAvailable;
        }

        /// <summary>
        /// Constructs a new root operation for the chart.
        /// </summary>
        /// <param name="displayName">The text identifier for the operation.</param>
        public OperationInstance CreateRootOperation(string displayName)
        {
            var database = ObjectId.Database;
            using (var transaction = database.TransactionManager.StartTransaction())
            {
                var createdDWGOperation = new Operation { DisplayName = displayName };

                SetOperationDefaults(createdDWGOperation);

                database.AddDBObject(createdDWGOperation);
                transaction.AddNewlyCreatedDBObject(createdDWGOperation, true);

                // The new operation becomes this operation's root through the drawing object. The
                // new instance's parent is then set to this, which also raises an Edit event.
                var thisDWGOperation = ObjectId.GetObject(OpenMode.ForWrite);
                var objectId = new ObjectId<Operation>(createdDWGOperation.ObjectId);
                thisDWGOperation.SetRootOperation(objectId);

                var createdFactoryOperation = new OperationInstance(ParentContainer, objectId);
                createdFactoryOperation.ParentOperationInstance = this;

                // The Create event fires only after the commit, so listeners see the new operation
                // as stored.
                transaction.Commit();
            
                ParentContainer.FireOperationInstanceContainerModified(createdFactoryOperation,
                    ModifyCode.Create);
                return createdFactoryOperation;
            }
        }

        /// <summary>
        /// Changes the root operation of the chart, and deletes the old root operation.
        /// </summary>
        /// <param name="operationInstance">The new root operation to make this the root of the chart.</param>
        public void AddRootOperation(OperationInstance operationInstance)
        {
            if (operationInstance == null)
                throw new ArgumentNullException("operationInstance");

            using (var transaction = ObjectId.Database.TransactionManager.StartTransaction())
            {
                // The old root is read before the root is replaced, because the reference to it is
                // lost once the root changes.
                var oldRoot = RootOperationInstance;
                // change root operation
                ObjectId.UseForWrite(thisOperation => thisOperation.SetRootOperation(operationInstance.ObjectId));

                // delete old root operation
                if (oldRoot != null)
                {
                    // The replaced root is erased, not detached. Only the old root object is
                    // erased here; the steps after it are not touched.
                    oldRoot.ObjectId.UseForWrite(o => o.Erase());
                }
                transaction.Commit();

                // Notifies the View that this OperationInstance's container has been modified.
                ParentContainer.FireOperationInstanceContainerModified(operationInstance, ModifyCode.Edit);
            }
        }

        /// <summary>
        /// Deletes the current root-operation, and sets the chain's root-operation to null
        /// if the provided instance is the chart's root-operation-instance.
        /// </summary>
        /// <param name="operationInstance"></param>
        public bool RemoveRootOperation(OperationInstance operationInstance)
        {
            using (var transaction = ObjectId.Database.TransactionManager.StartTransaction())
            {
                // Returns false without changing anything when the given instance is not the
                // current root. An empty chain with a null argument reaches the null check below.
                if (RootOperationInstance != operationInstance)
                {
                    return false;
                }

                var oldRoot = RootOperationInstance;
                if (oldRoot == null)
                {
                    return false;
                }

                // First notify this operation instance is being deleted,
                // to give view a chance to respond to it
                ParentContainer.FireOperationInstanceContainerModified(operationInstance,
                    ModifyCode.Deleting);

                // remove root operation
                var thisDWGOperation = ObjectId.GetObject(OpenMode.ForWrite);
                // The root link is cleared before the object is erased, so the parent never refers
                // to an erased operation.
                thisDWGOperation.RemoveRootOperation();

                // delete old root operation
                oldRoot.ObjectId.UseForWrite(o => o.Erase());
                transaction.Commit();

                // Post event due to node deleted from the chart.
                ParentContainer.FireOperationInstanceContainerModified(operationInstance,
                    ModifyCode.Deleted);
                return true;
            }
        }

        /// <summary>
        /// Removes the specified operation instance from this instance.
        /// </summary>
        /// <param name="operationInstance">The operation instance to remove.</param>
        public void RemoveChildOperation(OperationInstance operationInstance)
        {
            if (operationInstance == null)
                throw new ArgumentNullException("operationInstance");

            // The request is ignored unless this instance is the operation's parent. This keeps a
            // call made on the wrong parent from relinking another chain.
            if (operationInstance.ParentOperationInstance == null ||
                !operationInstance.ParentOperationInstance.Equals(this))
            {
                return;
            }

            // First notify this operation instance is being deleted,
            // to give view a chance to respond to it 
            ParentContainer.FireOperationInstanceContainerModified(operationInstance,
                ModifyCode.Deleting);

            // Both neighbours must be read before anything is rewritten or erased, because both
            // lookups walk the links that are about to change.
            var nextChildOperationInstance = GetNextOperationInstance(operationInstance);
            var previousChildOperationInstance = GetPreviousOperationInstance(operationInstance);

            // Unlinking keeps the chain whole. With no previous sibling the removed step is the
            // root, so the parent's root moves to the next step, or is cleared when the removed
            // step was the only one. Otherwise the previous step is joined straight to the next
            // step, or its link is cleared when the removed step was last.
            if (previousChildOperationInstance == null)
            {
                if (nextChildOperationInstance == null)
                {
                    ObjectId.UseForWrite(o => o.RemoveRootOperation());
                }
                else
                {
                    ObjectId.UseForWrite(o => o.SetRootOperation(nextChildOperationInstance.ObjectId));
                }
            }
            else
            {
                if (nextChildOperationInstance == null)
                {
                    previousChildOperationInstance.ObjectId.UseForWrite(
                        o => o.NextOperation.NextOperation = ObjectId<Operation>.Null);
                }
                else
                {
                    previousChildOperationInstance.ObjectId.UseForWrite(o => o.ConnectTo(
                        nextChildOperationInstance.ObjectId));
                }
            }

            // The erase comes only after the neighbours are relinked, so no remaining link points
            // at an erased object.
            operationInstance.ObjectId.UseForWrite(o => o.Erase());

            // Post event due to node deleted from the chart.
            ParentContainer.FireOperationInstanceContainerModified(operationInstance,
                ModifyCode.Deleted);
        }

        #region Input Part Parameters

        /// <summary>
        /// Associates the specified product and quantity
        /// to the operation as an input part.
        /// </summary>
        /// <param name="product">The product instance.</param>
        /// <param name="quantity">The quantity of the product.</param>
        /// <returns>A value indicates if the product is successfully added.</returns>
        public bool AddInputPart(ProductInstance product, int quantity)
        {
            // This always returns true. Both writes are separate, and the Edit event is raised
            // afterwards.
            var productId = product.ObjectId;
            // First deals with the product quantity
            ObjectId.UseForWrite(o => o.AddInputProduct(quantity));

            // Assigns the product to create relationship between
            // the resource and the detailed part
            ObjectId.UseForWrite(o => o.Part = productId);

            ParentContainer.FireOperationInstanceModified(this, ModifyCode.Edit);

            return true;
        }

        /// <summary>
        /// Associates the specified product and quantity to the operation as an output part,
        /// Please note the current AutoCAD dotnet model does not have resource part 
        /// quantity property, this will be added later.
        /// </summary>
        /// <param name="product">The product instance.</param>
        /// <param name="quantity">The quantity of the product.</param>
        public void AddOutputPart(ProductInstance product, int quantity)
        {
            // Output parts are written through the same input-product call and Part field as
            // AddInputPart. Unlike AddInputPart, this raises no event.
            var productId = product.ObjectId;
            // First deals with the product quantity
            ObjectId.UseForWrite(o => o.AddInputProduct(quantity));
            // Assigns the product to create relationship between
            // the resource and the detailed part
            ObjectId.UseForWrite(o => o.Part = productId);
        }
        #endregion


        #region OperationInstance Public Properties

        /// <summary>
        /// Returns the root operation instance if the current operation has a valid one.
        /// </summary>
        /// <returns>The root operation instance if exist, null otherwise.</returns>
        public OperationInstance RootOperationInstance
        {
            get
            {
                var rootId = ObjectId.Use(o => o.RootOperation);
                return rootId.IsNull
                    ? null
                    : new OperationInstance(ParentContainer, rootId);
            }
        }

        /// <summary>
        /// Returns the children in chain order starting at the root. With no root the list is
        /// empty.
        /// </summary>
        internal IEnumerable<OperationInstance> AllChildInstances
        {
            get
            {
                var list = new List<OperationInstance>();

                var rootInstance = RootOperationInstance;
                if (rootInstance != null)
                {
                    list.Add(rootInstance);
                    var nextConnection = rootInstance.NextOperation;
                    while (nextConnection != null)
                    {
                        // Each link is followed through its connection's end operation; the walk
                        // stops only when an operation has no next connection. A cycle in the
                        // stored chain would make this loop never end.
                        list.Add(nextConnection.EndOperationInstance);
                        nextConnection = nextConnection.EndOperationInstance.NextOperation;
                    }
                }

                return list;
            }
        }

        /// <summary>
        /// This member exists only for serialization. It is true when the operation has no parent,
        /// that is for a top-level chart operation, and incoming values are ignored.
        /// </summary>
        [DataMember(Name = "IsRoot", Order = 0)]
        bool IsRootOperation
        {
            get
            {
                var parent = ParentOperationInstance;

                return parent == null;
            }
            set
            {
                // Do nothing. This method is only for serialization purpose.
            }
        }

        /// <summary>
        /// Returns the parent operation instance if the current operation has a valid one.
        /// </summary>
        /// <returns>The parent operation instance if exist, null otherwise.</returns>
        public OperationInstance ParentOperationInstance
        {
            get
            {
                var parentId = ObjectId.Use(o => o.Parent);
                return parentId.IsNull
                    ? null
                    : new OperationInstance(ParentContainer, parentId);
            }
            set
            {
                var operationId = ObjectId<Operation>.Null;
                if (value != null)
                    operationId = value.ObjectId;

                ObjectId.UseForWrite(o => o.Parent = operationId);

                ParentContainer.FireOperationInstanceModified(this, ModifyCode.Edit);
            }
        }

        /// <summary>
        /// Exported as the primary resource's identifier, or an empty string when there is none.
        /// This member is write-ignored.
        /// </summary>
        [DataMember(Name = "Station", Order = 4)]
        string _PrimaryResource
        {
            get
            {
                var primaryResource = PrimaryResourceInstance;
                return primaryResource == null ? string.Empty : primaryResource.Identifier;
            }
            set
            {
                // Do nothing. This method is only for serialization purpose.
            }
        }

        /// <summary>
        /// Gets the primary resource associated with this operation.
        /// </summary>
        public ObjectId<Resource> PrimaryResource
        {
            get
            {
                return ObjectId.Use(o => o.PrimaryResource);
            }
            set
            {
                ObjectId.UseForWrite(o => o.PrimaryResource = value);
                ParentContainer.FireOperationInstanceModified(this, ModifyCode.Edit);
            }
        }

        /// <summary>
        /// Returns a valid resource object if the operation has a valid primary resource Id.
        /// </summary>
        /// <returns>The primary resource if exist, null otherwise.</returns>
        /// <remarks>Please note that the Resource API shall not interact with this object because
        /// it is created for Operation API only and the resource API shall use the Resource.PrimaryResourceInstance
        /// as a proxy.</remarks>
        public ResourceInstance PrimaryResourceInstance
        {
            get
            {
                var resourceId = PrimaryResource;
                return resourceId.IsNull
                    ? null
                    : new ResourceInstance(ParentContainer, resourceId);
            }
            set
            {
                // A null value clears the primary resource. This goes through the PrimaryResource
                // setter, which raises the Edit event.
                var resId = value == null
                    ? Autodesk.AutoCAD.DatabaseServices.ObjectId.Null
                    : (Autodesk.AutoCAD.DatabaseServices.ObjectId)value.ObjectId;
                PrimaryResource = new ObjectId<Resource>(resId);
            }
        }

        /// <summary>
        /// Gets the operation input product for JSON serialization.
        /// </summary>
        [DataMember(Name = "InputParts", Order = 1)]
        IEnumerable<OperationProduct> _InputPartsList
        {
            get
            {
                // Exported as a one-element list, because an operation has a single input part.
                return new List<OperationProduct> { InputPart };
            }
        }

        /// <summary>
        /// Gets the operation input product.
        /// </summary>
        public OperationProduct InputPart
        {
            get
            {
                return new OperationProduct(this);
            }
        }

        /// <summary>
        /// Gets the operation input product DWG properties.
        /// This one will be eventually removed. 
        /// </summary>
        public Autodesk.Factory.AutoCAD.Models.OperationProduct InputProduct
        {
            get
            {
                return ObjectId.Use(o => o.InputProduct);
            }
        }

        /// <summary>
        /// Connects this operation to a newly created operation.
        /// </summary>
        /// <param name="displayName">The display name of the new operation.</param>
        /// <returns>
        /// An OperationConnection instance that provides access to
        /// the newly created operation instance.
        /// </returns>
        public OperationConnection ConnectTo(string displayName, bool insert = false)
        {
            var database = ObjectId.Database;
            using (var transaction = database.TransactionManager.StartTransaction())
            {
                // The new operation is linked after this one. It shares this operation's parent,
                // so it joins the same sibling chain. The insert argument is not read.
                var createdDWGOperation = new Operation { DisplayName = displayName };

                SetOperationDefaults(createdDWGOperation);

                database.AddDBObject(createdDWGOperation);
                transaction.AddNewlyCreatedDBObject(createdDWGOperation, true);

                var thisDWGOperation = ObjectId.GetObject(OpenMode.ForWrite);
                var objectId = new ObjectId<Operation>(createdDWGOperation.ObjectId);
                thisDWGOperation.ConnectTo(objectId);

                var createdOperationInstance = new OperationInstance(ParentContainer, objectId);
                // The parent setter writes the drawing object and raises an Edit event before the
                // Create event below.
                createdOperationInstance.ParentOperationInstance = ParentOperationInstance;

                var conn = new OperationConnection(this, createdOperationInstance);
                conn.EndOperationInstance = createdOperationInstance;

                transaction.Commit();

                // Notifies the View that this OperationInstance's container has been modified.
                ParentContainer.FireOperationInstanceContainerModified(createdOperationInstance,
                    ModifyCode.Create);
                return conn;
            }
        }

        /// <summary>
        /// Returns a valid next-child-operation connection object
        /// if the operation has a valid next operation.
        /// </summary>
        /// <returns>The next child operation if exists, otherwise returns null.</returns>
        public OperationConnection NextOperation
        {
            get
            {
                // A connection object is created only when a stored next link exists. The
                // connection reads its end operation from this operation.
                return ObjectId.Use(o => o.NextOperation.NextOperation).IsNull
                    ? null
                    : new OperationConnection(this);
            }
        }

        /// <summary>
        /// Serialized as a list of at most one connection, so a last step exports an empty list.
        /// </summary>
        [DataMember(Name = "NextOperation", Order = 8)]
        IEnumerable<OperationConnection> _NextOperations
        {
            get
            {
                var list = new List<OperationConnection>();
                var nextOperation = NextOperation;

                if (nextOperation != null)
                {
                    list.Add(nextOperation);
                }

                return list;
            }
        }

        /// <summary>
        /// Returns a valid previous-child-operation connection object
        /// if the operation has a valid previous operation.
        /// </summary>
        /// <returns>The previous child operation if exists, otherwise returns null.</returns>
        public OperationConnection PreviousOperation
        {
            get
            {
                // loop over all siblings
                var op = ParentOperationInstance == null
                    ? null
                    : ParentOperationInstance.RootOperationInstance;

                if (op == null || op.Equals(this))
                {
                    // this is the root - 
                    return null;
                }

                // Walks forward from the parent's root until it finds the connection whose end is
                // this operation. If the chain ends first, this operation is not among its
                // siblings and an exception is thrown. Each step costs a database read, so the
                // lookup is linear in the chain length.
                while (true)
                {
                    var connection = op.NextOperation;
                    if (connection == null)
                    {
                        throw new InvalidOperationException(
                            "operation instance is not in the operation chain");
                    }

                    var endOperation = connection.EndOperationInstance;
                    if (endOperation.Equals(this))
                    {
                        return connection;
                    }
                    op = endOperation;
                }
            }
        }

        /// <summary>
        /// Gets the processing time for the operation.
        /// </summary>
        [DataMember(Order = 6)]
        public double ProcessingTime
        {
            get { return ObjectId.Use(o => o.ProcessingTime); }
            set { ObjectId.UseForWrite(o => o.ProcessingTime = value); }
        }

        /// <summary>
        /// Gets the setup time for the operation.
        /// </summary>
        [DataMember(Order = 7)]
        public double SetupTime
        {
            get { return ObjectId.Use(o => o.SetupTime); }
            set { ObjectId.UseForWrite(o => o.SetupTime = value); }
        }

        /// <summary>
        /// Gets the desired production rate per minute for the operation.
        /// </summary>
        [DataMember(Order = 2)]
        public double? DesiredProductionRateUnitPerMin
        {
            get { return ObjectId.Use(o => o.DesiredProductionRateUnitPerMin); }
            // Assigning null throws InvalidOperationException from Value; the stored field cannot
            // hold a null.
            set { ObjectId.UseForWrite(o => o.DesiredProductionRateUnitPerMin = value.Value); }
        }

        /// <summary>
        /// Gets the desired production rate per day for the operation.
        /// </summary>
        [DataMember(Order = 3)]
        public double? DesiredProductionRateUnitPerDay
        {
            get { return ObjectId.Use(o => o.DesiredProductionRateUnitPerDay); }
            set { ObjectId.UseForWrite(o => o.DesiredProductionRateUnitPerDay = value.Value); }
        }

        /// <summary>
        /// Gets the type of the operation.
        /// </summary>
        public Guid OperationType
        {
            get { return ObjectId.Use(o => o.OperationType); }
            set { ObjectId.UseForWrite(o => o.OperationType = value); }
        }

        /// <summary>
        /// Gets and sets the current OperationType to the
        /// operation type with the specified name.
        /// </summary>
        [DataMember(Name = "OperationType", Order = 5)]
        public string OperationTypeName
        {
            get
            {
                var query = from operation in ParentContainer.OperationPreferences.Operations
                            where operation.OperationID == OperationType
                            select operation;
                // Single throws when the stored type matches no preference entry or matches more
                // than one.
                return query.Single().Name;
            }
            set
            {
                var query = from operation in ParentContainer.OperationPreferences.Operations
                            where operation.Name == value
                            select operation;
                // Setting a name that no preference uses, or that several use, throws
                // InvalidOperationException.
                OperationType = query.Single().OperationID;
            }
        }

        #endregion

        #region GetNextOperation/GetPreviousOperation Methods/ Internal static utility methods

        private void EraseOperationObject(OperationInstance operationToDelete)
        {
            if (operationToDelete == null)
            {
                throw new ArgumentNullException("operationToDelete");
            }
            // The transaction is disposed in finally, so if the erase fails it is aborted without
            // a commit.
            var transaction = ObjectId.Database.TransactionManager.StartTransaction();
            try
            {
                var objectId = (Autodesk.AutoCAD.DatabaseServices.ObjectId)operationToDelete.ObjectId;
                var obj = objectId.GetObject(OpenMode.ForWrite);
                obj.Erase();
                transaction.Commit();
            }
            finally
            {
                if (transaction != null)
                {
                    transaction.Dispose();
                }
            }
        }

        internal void ChangeRootOperation(OperationInstance newRootOperation, bool keepOldRootInChain = true)
        {
            if (newRootOperation == null)
                throw new ArgumentNullException("newRootOperation");

            // fast rejection of parameters which this method doesn't operate on
            if (ParentOperationInstance != null || newRootOperation.ParentOperationInstance == null)
                return;

            // ensure newRootOperation is child of this
            if (!newRootOperation.ParentOperationInstance.Equals(this))
                return;

            var oldRootOperation = RootOperationInstance;
            // Assumes a root exists. When the new root has this operation as parent, the chain
            // cannot be empty.
            if (oldRootOperation.Equals(newRootOperation))
                return;

            // note that GetNextOperationInstance for newRootOperation is also NextOperation.EndOperationInstance
            var newRootOldNextOperation = GetNextOperationInstance(newRootOperation);
            var newRootOldPreviousOperation = GetPreviousOperationInstance(newRootOperation);
            // The new root is first taken out of its current place by joining its old neighbours.
            // This relies on the new root not being the first step; an earlier check ensures it
            // differs from the old root.
            ConnectOperations(newRootOldPreviousOperation, newRootOldNextOperation);

            // When the old root is kept, it follows the new root, and whatever came after the old
            // root stays behind it. Otherwise the old root's successor is joined straight to the
            // new root and the old root is erased. In that case the new root's own previous links
            // are assumed to be fixed already by the splice above.
            if (keepOldRootInChain)
            {
                newRootOperation.ObjectId.UseForWrite(o => o.ConnectTo(oldRootOperation.ObjectId));
            }
            else
            {
                var oldRootNextOperation = GetNextOperationInstance(oldRootOperation);
                ConnectOperations(newRootOperation, oldRootNextOperation);
                oldRootOperation.ObjectId.UseForWrite(o => o.Erase());
            }
            ObjectId.UseForWrite(o => o.SetRootOperation(newRootOperation.ObjectId));
        }

        internal static void ConnectOperations(OperationInstance op1, OperationInstance op2)
        {
            // A null second operation means op1 becomes the last step, and its next link is
            // cleared.
            if (op1 == null) throw new ArgumentNullException("op1");

            if (op2 == null)
            {
                op1.ObjectId.UseForWrite(o => o.NextOperation.NextOperation = ObjectId<Operation>.Null);
            }
            else
            {
                op1.ObjectId.UseForWrite(o => o.ConnectTo(op2.ObjectId));
            }
        }

        /// <summary>
        /// Gets the operation instance next to a child operation instance.
        /// </summary>
        /// <param name="operationInstance">The operation instance.</param>
        /// <returns>
        /// Returns the next operation instance.  If the operation is
        /// the last child in the list, returns null.
        /// </returns>
        public OperationInstance GetNextOperationInstance(OperationInstance operationInstance)
        {
            if (operationInstance == null)
                throw new ArgumentNullException("operationInstance");

            var nextOperation = operationInstance.NextOperation;
            return nextOperation != null ? nextOperation.EndOperationInstance : null;
        }

        /// <summary>
        /// Gets the operation instance previous to a child operation
        /// instance
        /// </summary>
        /// <param name="operationInstance">The operation instance.</param>
        /// <returns>
        /// The previous operation instance.  If the operation is
        /// the first child in the list, returns null.
        /// </returns>
        public OperationInstance GetPreviousOperationInstance(OperationInstance operationInstance)
        {
            if (operationInstance == null)
                throw new ArgumentNullException("operationInstance");

            var previousOperation = operationInstance.PreviousOperation;
            // The previous instance is the start of the connection that leads into this operation.
            return previousOperation != null ? previousOperation.StartOperationInstance : null;
        }

        internal static void EraseItems(IEnumerable<OperationInstance> items)
        {
            foreach (var item in items)
            {
                // Items that are already erased are skipped, so the same list can be passed more
                // than once.
                if (!item.ObjectId.IsErased)
                {
                    item.ObjectId.UseForWrite(o => o.Erase());
                }
            }
        }

        private static Guid FirstAvailable = new Guid("D554A5F6-2A20-4AC5-A949-AB20FB2A635D");

        #endregion
    }
}
