using System;
using System.Collections.Generic;

namespace Autodesk.Factory.Core.Data.FactoryDataModel
{
    /// <summary>A station of the data model.</summary>
    [Serializable]
    public partial class MFAStation
    {
        /// <summary>A new station gets an id of its own (operations name their station by it).</summary>
        public string EntityId { get; set; } = Guid.NewGuid().ToString();
        public long CADEntityHandle { get; set; }
        public string Identifier { get; set; }
        public double SetupCostRate { get; set; }
        public double ProcessingCostRate { get; set; }
        public double IdleCostRate { get; set; }
        public double EnergyConsumptionRate { get; set; }
        public double PercentageUptime { get; set; }
    }
}
