using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Factory.AutoCAD.DatabaseServices;

namespace Autodesk.Factory.AutoCAD.Models
{
    /// <summary>A step of a routing chart: a linked list through NextOperation, children under RootOperation.</summary>
    [Serializable]
    public partial class Operation : Object
    {
        public ObjectId<Operation> Parent { get; set; }
        public ObjectId<Operation> RootOperation { get; set; }
        public ObjectId<Resource> PrimaryResource { get; set; }
        public double SetupTime { get; set; }
        public double ProcessingTime { get; set; }
        public double DesiredProductionRateUnitPerMin { get; set; }
        public double DesiredProductionRateUnitPerDay { get; set; }
        public Guid OperationType { get; set; }
        public OperationLink NextOperation { get; private set; } = new OperationLink();
        public OperationProduct InputProduct { get; private set; } = new OperationProduct();
        /// <summary>The part of the input product.</summary>
        public ObjectId<Product> Part { get => InputProduct.Part; set => InputProduct.Part = value; }
        public void SetRootOperation(ObjectId<Operation> root) => RootOperation = root;
        public void RemoveRootOperation() => RootOperation = ObjectId<Operation>.Null;
        public void ConnectTo(ObjectId<Operation> next) => NextOperation.NextOperation = next;
        /// <summary>Starts a new input product of the given quantity (an operation has one).</summary>
        public void AddInputProduct(int quantity) => InputProduct = new OperationProduct { Quantity = quantity, BatchSize = InputProduct.BatchSize };
    }
}
