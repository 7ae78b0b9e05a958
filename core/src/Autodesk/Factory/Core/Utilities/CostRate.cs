using System;

namespace Autodesk.Factory.Core.Utilities
{
    /// <summary>A rate (per unit of time) with its unit.</summary>
    [Serializable]
    public class CostRate
    {
        public double Value { get; set; }
        public CostRateUnit Unit { get; set; }
    }
}
