/*
 * Exposes an operation's input product as a serializable data contract. Each value is read and
 * written through the operation's stored record instead of being copied into this object. The
 * wrapped OperationInstance is fixed at construction, and each property opens a read or write
 * scope on its ObjectId, so values follow the current database state.
 */
using System;
using System.Runtime.Serialization;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Factory.AutoCAD.DatabaseServices;
using Autodesk.Factory.AutoCAD.Models;

namespace Autodesk.Factory.Models
{
    [DataContract(Name = "OperationProduct", Namespace = "http://schemas.datacontract.org/2004/07/Autodesk.Factory.Models")]
    public class OperationProduct
    {
        private readonly OperationInstance m_operation;

        /// <summary>
        /// The part is serialized as its comma-joined path name, or as an empty string when no part
        /// is set. The setter is empty, so any value that is deserialized is discarded.
        /// </summary>
        [DataMember(Name = "Part", Order = 0)]
        private string _Part
        {
            get
            {
                var part = Part;
                return part == null ? string.Empty : part.PathName;
            }
            set
            {
            }
        }

        private ObjectId<Operation> ObjectId
        {
            get
            {
                return Operation.ObjectId;
            }
        }

        public OperationProduct(OperationInstance operation)
        {
            // A null operation is rejected here because every property reaches the database
            // through its ObjectId.
            if (operation == null)
                throw new ArgumentNullException("operation");

            m_operation = operation;
        }

        public OperationInstance Operation
        {
            get
            {
                return m_operation;
            }
        }

        public ProductInstance Part
        {
            get
            {
                // A Null product id on InputProduct.Part yields null. Otherwise a new
                // ProductInstance is built in the operation's container on each read, so two reads
                // return distinct objects.
                ObjectId<Product> productId = this.ObjectId.Use(operation => operation.InputProduct.Part);
                if (productId.IsNull)
                    return null;
                else if (Operation == null)
                    return null;
                else
                    return new ProductInstance(Operation.ParentContainer, productId);
            }
            set
            {
                // Assigning null stores the Null id, which clears the input part.
                ObjectId<Product> productId = ObjectId<Product>.Null;
                if (value != null)
                    productId = value.ObjectId;
                this.ObjectId.UseForWrite(operation => operation.InputProduct.Part = productId);
            }
        }

        /// <summary>
        /// Quantity and BatchSize map directly onto the InputProduct fields. Their Order values
        /// place them after Part in the serialized form.
        /// </summary>
        [DataMember(Order = 1)]
        public double Quantity
        {
            get
            {
                return this.ObjectId.Use(operation => operation.InputProduct.Quantity);
            }
            set
            {
                this.ObjectId.UseForWrite(operation => operation.InputProduct.Quantity = value);
            }
        }

        [DataMember(Order = 2)]
        public int BatchSize
        {
            get
            {
                return this.ObjectId.Use(operation => operation.InputProduct.BatchSize);
            }
            set
            {
                this.ObjectId.UseForWrite(operation => operation.InputProduct.BatchSize = value);
            }
        }
    }
}
