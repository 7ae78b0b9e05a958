/*
 * Pairs a power value with its unit; PropertyUnitConverter turns it into watts.
 */
using System;

namespace Autodesk.Factory.Core.Utilities
{
    /// <summary>A power with its unit.</summary>
    [Serializable]
    public class EnergyConsumptionRate
    {
        /// <summary>
        /// With Kilowatts, 2.5 becomes 2500 watts internally; other units pass through unchanged.
        /// </summary>
        public double Value { get; set; }
        public EnergyConsumptionRateUnit Unit { get; set; }
    }
}
