/*
 * Keeps the factory model's root objects as lists of typed ids, one list per kind. Each Add method
 * passes the object through Own, which adds it to this container's database when it has none yet
 * and records the resulting id; the Remove methods only unlink ids. Read properties copy the
 * non-erased ids into a new list and leave the stored lists untouched. Initialize must run once
 * the container is in a database, because Own needs that database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Factory.AutoCAD.DatabaseServices;

namespace Autodesk.Factory.AutoCAD.Models
{
    /// <summary>The factory model store kept in the named objects dictionary: the root lists of every kind.</summary>
    [Serializable]
    public partial class Container : Object
    {
        private List<ObjectId<Operation>> m_operationRoots = new List<ObjectId<Operation>>();
        private List<ObjectId<Product>> m_productRoots = new List<ObjectId<Product>>();
        private List<ObjectId<ProcessStation>> m_processStationRoots = new List<ObjectId<ProcessStation>>();
        private List<ObjectId<ProcessOperation>> m_processOperationRoots = new List<ObjectId<ProcessOperation>>();
        private List<ObjectId<ProcessProduct>> m_processProductRoots = new List<ObjectId<ProcessProduct>>();
        private List<ObjectId<ProcessStationConnection>> m_processStationConnectionRoots = new List<ObjectId<ProcessStationConnection>>();
        private List<ObjectId<ProcessOperator>> m_processOperatorRoots = new List<ObjectId<ProcessOperator>>();

        /// <summary>
        /// Null id until Initialize runs.
        /// </summary>
        public ObjectId<Resource> ResourceRootId { get; private set; }

        /// <summary>Creates the root resource; the container must already be in a database.</summary>
        public void Initialize()
        {
            ResourceRootId = Own(new Resource { DisplayName = "Root" });
        }

        /// <summary>
        /// Returns a snapshot without erased ids: with A and B stored and B erased, callers get [A]
        /// while the field still holds both.
        /// </summary>
        static IEnumerable<ObjectId<T>> Live<T>(List<ObjectId<T>> ids) where T : DBObject => ids.Where(id => !id.IsErased).ToList();

        public IEnumerable<ObjectId<Operation>> OperationRoots => Live(m_operationRoots);
        public IEnumerable<ObjectId<Product>> ProductRoots => Live(m_productRoots);
        public IEnumerable<ObjectId<ProcessStation>> ProcessStationRoots => Live(m_processStationRoots);
        public IEnumerable<ObjectId<ProcessOperation>> ProcessOperationRoots => Live(m_processOperationRoots);

        /// <summary>
        /// Adding the same object twice stores its id twice, since List allows duplicates; Remove
        /// then drops one copy at a time.
        /// </summary>
        public void AddOperationRoot(Operation operation) => m_operationRoots.Add(Own(operation));
        public void AddProductRoot(Product product) => m_productRoots.Add(Own(product));
        public void AddProcessStationRoot(ProcessStation station) => m_processStationRoots.Add(Own(station));
        public void AddProcessOperationRoot(ProcessOperation operation) => m_processOperationRoots.Add(Own(operation));
        public void AddProcessProductRoot(ProcessProduct product) => m_processProductRoots.Add(Own(product));
        public void AddProcessStationConnectionRoot(ProcessStationConnection connection) => m_processStationConnectionRoots.Add(Own(connection));
        public void AddProcessOperatorRoot(ProcessOperator processOperator) => m_processOperatorRoots.Add(Own(processOperator));

        /// <summary>Unlinks the root; erasing it is left to the caller.</summary>
        public bool RemoveOperationRoot(ObjectId<Operation> id) => m_operationRoots.Remove(id);
        /// <summary>
        /// Checks the stored list directly, so an erased id still counts here even though
        /// ProductRoots hides it.
        /// </summary>
        public bool ContainsProductRoot(ObjectId<Product> id) => m_productRoots.Contains(id);
        public bool RemoveProductRoot(ObjectId<Product> id) => m_productRoots.Remove(id);
        public bool RemoveProcessStationConnectionRoot(ObjectId<ProcessStationConnection> id) => m_processStationConnectionRoots.Remove(id);
    }
}
