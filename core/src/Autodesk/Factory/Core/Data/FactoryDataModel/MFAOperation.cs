/*
 * Holds one operation's type, times, desired rates and station id as plain auto-properties.
 */
using System;
using System.Collections.Generic;

namespace Autodesk.Factory.Core.Data.FactoryDataModel
{
    /// <summary>An operation of the data model.</summary>
    [Serializable]
    public partial class MFAOperation
    {
        public string OperationType { get; set; }
        public double ProcessingTime { get; set; }
        public double SetupTime { get; set; }
        public double DesiredProductionRateUnitPerDay { get; set; }
        /// <summary>
        /// The per-day and per-minute rates are separate properties, and setting one does not
        /// change the other.
        /// </summary>
        public double DesiredProductionRateUnitPerMin { get; set; }
        public string StationId { get; set; }
    }
}
