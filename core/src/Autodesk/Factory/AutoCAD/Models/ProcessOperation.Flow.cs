/*
 * Holds the material flow of a process operation: input and output products with their quantities,
 * connection quantities, operators, and the station operations of a station's IO operation.
 * AddInput and SetInputConnectionQuantity write the same quantity list, as do their output
 * counterparts, so index i serves both the i-th product and the i-th connection. AssignStation and
 * ConnectTo open the other object for write and register this operation there, so this operation
 * needs a database id first.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.Factory.AutoCAD.DatabaseServices;

namespace Autodesk.Factory.AutoCAD.Models
{
    public partial class ProcessOperation
    {
        /// <summary>
        /// Quantities are stored as floats; the int quantity from AddInput and AddOutput is widened
        /// when it is appended.
        /// </summary>
        private List<float> m_inputQuantities = new List<float>(), m_outputQuantities = new List<float>();
        private List<ObjectId> m_inputProducts = new List<ObjectId>(), m_outputProducts = new List<ObjectId>();
        private List<ObjectId<ProcessOperation>> m_operators = new List<ObjectId<ProcessOperation>>();
        private List<ObjectId<ProcessStationOperation>> m_stationOperations = new List<ObjectId<ProcessStationOperation>>();

        public ObjectId Station { get; private set; }
        public int SequenceNumber { get; set; }
        public int MinimumQuantity { get; set; }
        public int Action { get; set; }
        public double ProcessTime { get; set; }
        public double PercentOperational { get; set; }
        public ShapeType Shape { get; set; }
        public ColorRGBA Color { get; set; }
        public ShapeType FlowItemShape { get; set; }
        public ColorRGBA FlowItemColor { get; set; }
        public double MTTRDistributionVariability { get; set; }
        public TimeUnitMgd MTTRTimeUnit { get; set; }
        public double MTBFDistributionVariability { get; set; }
        public TimeUnitMgd MTBFTimeUnit { get; set; }
        public double ProcessingTimeDistributionVariability { get; set; }
        public TimeUnitMgd ProcessingTimeUnit { get; set; }
        public double SetupTimeDistributionVariability { get; set; }
        public TimeUnitMgd SetupTimeUnit { get; set; }
        public double ArrivalIntervalDistributionVariability { get; set; }
        public TimeUnitMgd ArrivalIntervalTimeUnit { get; set; }
        public TimeUnitMgd ProductionRateTimeUnit { get; set; }

        public ProcessOperationConnectionList InputConnection { get; } = new ProcessOperationConnectionList();
        public ProcessOperationConnectionList OutputConnection { get; } = new ProcessOperationConnectionList();

        /// <summary>Quantity needed from each input connection, in connection order.</summary>
        public float[] InputConnectionQuantities => m_inputQuantities.ToArray();
        /// <summary>
        /// ToArray returns a copy, so editing the array leaves the operation unchanged.
        /// </summary>
        public float[] OutputConnectionQuantities => m_outputQuantities.ToArray();
        public void SetInputConnectionQuantity(int index, float quantity) => Set(m_inputQuantities, index, quantity);
        public void SetOutputConnectionQuantity(int index, float quantity) => Set(m_outputQuantities, index, quantity);
        /// <summary>
        /// Pads with zeros up to the index: on an empty list, index 2 and value 5 give [0, 0, 5]. A
        /// negative index skips the loop, and the indexer then throws ArgumentOutOfRangeException.
        /// </summary>
        private static void Set(List<float> list, int index, float value)
        {
            while (list.Count <= index) list.Add(0f);
            list[index] = value;
        }

        public IEnumerable<ObjectId> OutputProducts => m_outputProducts.Where(id => !id.IsErased).ToList();
        /// <summary>
        /// Only the products are filtered for erasure, not the quantities: with products [A, B],
        /// quantities [3, 4] and A erased, this gives [B] while the quantities stay [3, 4].
        /// </summary>
        public IEnumerable<ObjectId> InputProducts => m_inputProducts.Where(id => !id.IsErased).ToList();
        public void AddInput(ObjectId<ProcessProduct> product, int quantity) { m_inputProducts.Add(product); m_inputQuantities.Add(quantity); }
        public void AddOutput(ObjectId<ProcessProduct> product, int quantity) { m_outputProducts.Add(product); m_outputQuantities.Add(quantity); }

        public IEnumerable<ObjectId<ProcessOperation>> Operators => m_operators.Where(id => !id.IsErased).ToList();
        public void AddOperator(ObjectId<ProcessOperation> operatorOperation) => m_operators.Add(operatorOperation);

        /// <summary>The station operations of a station's IO operation.</summary>
        public IEnumerable<ObjectId<ProcessStationOperation>> Operations => m_stationOperations.Where(id => !id.IsErased).ToList();
        public bool Remove(ObjectId<ProcessStationOperation> stationOperation) => m_stationOperations.Remove(stationOperation);
        /// <summary>
        /// The IO operation that ProcessStation.Operation creates is not put in a database there,
        /// so the caller passes the database in; a station operation that is already in a database
        /// keeps its id.
        /// </summary>
        internal void AddStationOperation(Database database, ProcessStationOperation stationOperation) =>
            m_stationOperations.Add(new ObjectId<ProcessStationOperation>(stationOperation.Database == null ? database.AddDBObject(stationOperation) : stationOperation.ObjectId));

        /// <summary>Runs the operation on the station, which lists it too (as its AssignOperation does).</summary>
        public void AssignStation(ObjectId stationId)
        {
            // Set before the station is opened; the cast throws InvalidCastException when the id
            // is not a ProcessStation, leaving Station already changed.
            Station = stationId;
            ((ProcessStation)stationId.GetObject(OpenMode.ForWrite)).AssignOperation(ObjectId);
        }

        /// <summary>Connects this operation to the next: a new connection, an output here and an input there.</summary>
        public void ConnectTo(ObjectId<ProcessOperation> next)
        {
            // Each call makes a new connection, so connecting the same pair twice yields two
            // connections in both lists.
            var connection = new ProcessOperationConnection { FromOperation = new ObjectId<ProcessOperation>(ObjectId), ToOperation = next };
            var id = Own(connection);
            OutputConnection.Add(id);
            // The same id goes into this OutputConnection and into next's InputConnection, which
            // keeps both ends in step.
            next.GetObject(OpenMode.ForWrite).InputConnection.Add(id);
        }
    }
}
