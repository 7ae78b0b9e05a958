/*
 * Gives each rate unit its long display name from the Utils resources. A plain rate and its dollar
 * counterpart on the same time basis share one name.
 */
using Autodesk.Factory.Utils.Properties;

namespace Autodesk.Factory.Core.Utilities
{
    public static class UnitDisplayExtensions
    {
        /// <summary>The long display name of a rate unit.</summary>
        public static string ToDisplayString(this CostRateUnit unit)
        {
            switch (unit)
            {
                case CostRateUnit.PerSecond: case CostRateUnit.DollarsPerSecond: return Resources.Units_CostRate_PerSecond_Long;
                case CostRateUnit.PerMin: case CostRateUnit.DollarsPerMinute: return Resources.Units_CostRate_PerMin_Long;
                case CostRateUnit.PerHour: case CostRateUnit.DollarsPerHour: return Resources.Units_CostRate_PerHour_Long;
                // Default covers PerDay and DollarsPerDay, and also any value outside the enum,
                // which therefore reads as per day.
                default: return Resources.Units_CostRate_PerDay_Long;
            }
        }
    }
}
