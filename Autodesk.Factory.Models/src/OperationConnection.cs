/*
 * Wraps a connection between two operations of a factory layout. It holds only the starting
 * OperationInstance. Every connection value, including the end operation, is read from or written
 * to the start Operation's NextOperation member through ObjectId.Use and ObjectId.UseForWrite.
 * Nothing else is cached, so getters show the database at call time and setters change it at once.
 * The DataContract members carry speed, cost, timing, direction, path mode and transportation,
 * with transportation sent by name rather than by Guid.
 */
using Autodesk.Factory.AutoCAD.DatabaseServices;
using Autodesk.Factory.AutoCAD.Models;
using Autodesk.Factory.Models.RealDWG.Core;
using Operation = Autodesk.Factory.AutoCAD.Models.Operation;
using System;
using System.Linq;
using System.Runtime.Serialization;

namespace Autodesk.Factory.Models
{
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Autodesk.Factory.Models", Name = "OperationConnection")]
    public class OperationConnection
    {
        /// <summary>
        /// This is the only state held; every other value is fetched through its ObjectId.
        /// </summary>
        private readonly OperationInstance m_startOperation;

        /// <summary>
        /// This is the same id as StartOperation, and every accessor below goes through it, so they
        /// all act on the start Operation and never on the end one.
        /// </summary>
        public AutoCAD.DatabaseServices.ObjectId<AutoCAD.Models.Operation> ObjectId { get { return StartOperation; } }

        /// <summary>
        /// Create a new OperationConnection for the specified Operation.
        /// </summary>
        /// <param name="startOperation">The starting Operation. It must correspond to a Layout object</param>
        internal OperationConnection(OperationInstance startOperation)
        {
            // StartOperation and every accessor dereference this instance with no further check,
            // so null is refused here.
            if (startOperation == null) throw new ArgumentNullException("startOperation");

            m_startOperation = startOperation;
        }

        /// <summary>
        /// Create a new OperationConnection for the specified Operation.
        /// </summary>
        /// <param name="startOperation">The starting Operation. It must correspond to a Layout object</param>
        internal OperationConnection(OperationInstance startOperation, OperationInstance endOperation)
            : this(startOperation)
        {
            // This runs after the chained null check and is a database write: the end id is stored
            // in the start Operation's NextOperation, so building a connection changes the
            // drawing, and a null end stores ObjectId.Null.
            EndOperationInstance = endOperation;
        }

        public OperationInstance StartOperationInstance
        {
            get { return m_startOperation; }
        }

        public AutoCAD.DatabaseServices.ObjectId<AutoCAD.Models.Operation> StartOperation
        {
            get
            {
                return StartOperationInstance.ObjectId;
            }
        }

        public OperationInstance EndOperationInstance
        {
            // Each read builds a new OperationInstance, taking the parent container from the start
            // instance, so two reads give distinct objects around the same id.
            get { return new OperationInstance(StartOperationInstance.ParentContainer, EndOperation); }
            set
            {
                // A null value is not rejected; it is written as the Null id.
                AutoCAD.DatabaseServices.ObjectId<AutoCAD.Models.Operation> endOperationId = AutoCAD.DatabaseServices.ObjectId<AutoCAD.Models.Operation>.Null;
                if (value != null)
                    endOperationId = value.ObjectId;
                this.EndOperation = endOperationId;
            }
        }

        public AutoCAD.DatabaseServices.ObjectId<AutoCAD.Models.Operation> EndOperation
        {
            get
            {
                return ObjectId.Use((Operation operation) => operation.NextOperation.NextOperation);
            }
            set
            {
                ObjectId.UseForWrite((Operation operation) => operation.NextOperation.NextOperation = value);
            }
        }

        [DataMember(Order = 1)]
        public double Speed
        {
            get { return ObjectId.Use((Operation operation) => operation.NextOperation.Speed); }
            set { ObjectId.UseForWrite((Operation operation) => operation.NextOperation.Speed = value); }
        }

        [DataMember(Order = 2)]
        public double CostRate
        {
            get { return ObjectId.Use((Operation operation) => operation.NextOperation.CostRate); }
            set { ObjectId.UseForWrite((Operation operation) => operation.NextOperation.CostRate = value); }
        }

        [DataMember(Order = 3)]
        public double LoadTime
        {
            get { return ObjectId.Use((Operation operation) => operation.NextOperation.LoadTime); }
            set { ObjectId.UseForWrite((Operation operation) => operation.NextOperation.LoadTime = value); }
        }

        [DataMember(Order = 4)]
        public double UnloadTime
        {
            get { return ObjectId.Use((Operation operation) => operation.NextOperation.UnloadTime); }
            set { ObjectId.UseForWrite((Operation operation) => operation.NextOperation.UnloadTime = value); }
        }

        public Guid TransportationType
        {
            get { return ObjectId.Use((Operation operation) => operation.NextOperation.TransportationType); }
            set { ObjectId.UseForWrite((Operation operation) => operation.NextOperation.TransportationType = value); }
        }

        /// <summary>
        /// It is serialized under the name TransportationType at Order 0, so the contract carries
        /// the readable name while the Guid property stays out of it. Both directions search
        /// OperationPreferences.Transportations with Single, which throws when no entry or more
        /// than one entry matches, for example a name missing from the preferences.
        /// </summary>
        [DataMember(Name = "TransportationType", Order = 0)]
        public string TransportationTypeName
        {
            get
            {
                return StartOperationInstance.ParentContainer.OperationPreferences.Transportations.Single(t => t.TransportationID == TransportationType).Name;
            }
            set
            {
                TransportationType = StartOperationInstance.ParentContainer.OperationPreferences.Transportations.Single(t => t.Name == value).TransportationID;
            }
        }

        [DataMember(Order = 5)]
        public bool IsBidirectional
        {
            get { return ObjectId.Use((Operation operation) => operation.NextOperation.IsBidirectional); }
            set { ObjectId.UseForWrite((Operation operation) => operation.NextOperation.IsBidirectional = value); }
        }

        [DataMember(Order = 6)]
        public bool IsContinuous
        {
            get { return ObjectId.Use((Operation operation) => operation.NextOperation.IsContinuous); }
            set { ObjectId.UseForWrite((Operation operation) => operation.NextOperation.IsContinuous = value); }
        }

        [DataMember(Order = 7)]
        public int ConnectionPathMode
        {
            // The ConnectionMode enum is exposed as its int value; casting back does not check
            // that the int names a ConnectionMode member.
            get { return (int)ObjectId.Use((Operation operation) => operation.NextOperation.PathMode); }
            set { ObjectId.UseForWrite((Operation operation) => operation.NextOperation.PathMode = (ConnectionMode)value); }
        }

        /// <summary>
        /// This is not a DataMember, so the explicit polyline path is left out of the serialized
        /// contract.
        /// </summary>
        public ObjectId<Autodesk.AutoCAD.DatabaseServices.Polyline> ExplicitPath
        {
            get { return ObjectId.Use((Operation operation) => operation.NextOperation.ExplicitPath); }
            set { ObjectId.UseForWrite((Operation operation) => operation.NextOperation.ExplicitPath = value); }
        }
    }
}
