/*
 * Holds the data of one operation for XML serialization, except the XmlIgnore members. Processing,
 * setup, repair (MTTR), failure (MTBF) and output rate each come as a value, a distribution name,
 * a variability and a TimeUnit. The constructor makes the four connection lists empty rather than
 * null. OutputRateTimeUnit is only another name for OutputRateUnit. Station points back to the
 * owning station and is left out of the XML.
 */
using System.Collections.Generic;
using System.Windows.Media;
using System.Xml.Serialization;
using Autodesk.Factory.Core.Utilities;

namespace Autodesk.Factory.Core.Data.FactoryDataModel
{
    /// <summary>
    /// An operation of a process station: timing (processing, setup, failure, output rate) with
    /// distributions, quantities, flow item look, and the ids of its input and output
    /// connections.
    /// </summary>
    public partial class DMOperation
    {
        /// <summary>
        /// The copy constructor calls this first and then overwrites these lists with copies, so
        /// both constructors give non-null lists unless a source list is null.
        /// </summary>
        public DMOperation()
        {
            InputConnections = new List<string>();
            OutputConnections = new List<string>();
            InputConnectionQuantities = new List<int>();
            OutputConnectionQuantities = new List<int>();
        }

        public string Id { get; set; }

        public string Name { get; set; }

        public long HandleOfFactOperation { get; set; }

        public int OperationSequenceNumber { get; set; }

        public int OperationActionType { get; set; }

        /// <summary>
        /// Each time value goes with its own unit, so processing can be set in minutes while setup
        /// is set in hours.
        /// </summary>
        public double ProcessingTime { get; set; }

        public string ProcessingTimeDistribution { get; set; }

        public double ProcessingTimeDistributionVariability { get; set; }

        public TimeUnit ProcessingTimeUnit { get; set; }

        public double SetupTime { get; set; }

        public string SetupTimeDistribution { get; set; }

        public double SetupTimeDistributionVariability { get; set; }

        public TimeUnit SetupTimeUnit { get; set; }

        public double MTTR { get; set; }

        public string MTTRDistribution { get; set; }

        public double MTTRDistributionVariability { get; set; }

        public TimeUnit MTTRTimeUnit { get; set; }

        public double MTBF { get; set; }

        public string MTBFDistribution { get; set; }

        public double MTBFDistributionVariability { get; set; }

        public TimeUnit MTBFTimeUnit { get; set; }

        public double OutputRate { get; set; }

        public string OutputRateDistribution { get; set; }

        public double OutputRateVariability { get; set; }

        public TimeUnit OutputRateUnit { get; set; }

        /// <summary>
        /// SourceReleaseQuantity and HasInfiniteReleaseQuantity are separate values; nothing in
        /// this class ties one to the other.
        /// </summary>
        public int SourceReleaseQuantity { get; set; }

        public bool HasInfiniteReleaseQuantity { get; set; }

        public int TargetQuantity { get; set; }

        public TimeUnit ProductionRateTimeUnit { get; set; }

        public int MinimumQuantity { get; set; }

        public int BufferSize { get; set; }

        public int FlowItemShape { get; set; }

        public Color FlowItemColor { get; set; }

        /// <summary>
        /// The connections are listed by their ids, which match DMOperationConnection.Id (its
        /// EntityId).
        /// </summary>
        public List<string> InputConnections { get; set; }

        public List<string> OutputConnections { get; set; }

        public List<int> InputConnectionQuantities { get; set; }

        public List<int> OutputConnectionQuantities { get; set; }

        /// <summary>Same value as OutputRateUnit.</summary>
        [XmlIgnore]
        public TimeUnit OutputRateTimeUnit
        {
            // Reads and writes go to OutputRateUnit, so the two names always agree. The reflection
            // copy writes both names from the same source value.
            get { return OutputRateUnit; }
            set { OutputRateUnit = value; }
        }

        /// <summary>The station the operation belongs to (not serialized: the station holds its operations).</summary>
        [XmlIgnore]
        public DMStation Station { get; set; }
    }
}
