/*
 * Holds the scalar settings of a process operation: arrival interval, processing and setup times,
 * MTBF and MTTR with a distribution id each, plus buffer size, quantity, category and tag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Factory.AutoCAD.DatabaseServices;

namespace Autodesk.Factory.AutoCAD.Models
{
    /// <summary>An operation of the process analysis.</summary>
    [Serializable]
    public partial class ProcessOperation : Object
    {
        public ObjectId Parent { get; set; }
        public double ArrivalInterval { get; set; }
        public int BufferSize { get; set; }
        public OperationCategory Category { get; set; }
        public Guid ConnectionDistributionType { get; set; }
        /// <summary>
        /// The per-day and per-minute rates are separate values; nothing here converts one into the
        /// other.
        /// </summary>
        public double DesiredProductionRateUnitPerDay { get; set; }
        public double DesiredProductionRateUnitPerMin { get; set; }
        public bool InfiniteParts { get; set; }
        public double MTBF { get; set; }
        public double MTTR { get; set; }
        public double ProcessingTime { get; set; }
        public int Quantity { get; set; }
        public double SetupTime { get; set; }
        public string Tag { get; set; }
        public Guid ProcessingTimeDistribution { get; set; }
        public Guid SetupTimeDistribution { get; set; }
        public Guid MTTRDistribution { get; set; }
        public Guid MTBFDistribution { get; set; }
        public Guid ArrivalIntervalDistribution { get; set; }
    }
}
