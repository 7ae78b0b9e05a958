using System;
using System.Collections.Generic;

namespace Autodesk.Factory.Core.Data.FactoryDataModel
{
    /// <summary>A station of the data model.</summary>
    [Serializable]
    public partial class MFAStation
    {
        public string EntityId { get; set; }
        public long CADEntityHandle { get; set; }
        public string Identifier { get; set; }
        public double SetupCostRate { get; set; }
        public double ProcessingCostRate { get; set; }
        public double IdleCostRate { get; set; }
        public double EnergyConsumptionRate { get; set; }
        public double PercentageUptime { get; set; }
    }
}
