using System;

namespace Autodesk.Factory.Core.Utilities
{
    /// <summary>
    /// Unit conversions of the property values. A day is a working day of hoursPerDay hours.
    /// Internal units: minutes, per minute, metres per minute, watts.
    /// </summary>
    public static class PropertyUnitConverter
    {
        static double MinutesIn(TimeUnit unit, double hoursPerDay)
        {
            switch (unit)
            {
                case TimeUnit.Seconds: return 1.0 / 60.0;
                case TimeUnit.Minutes: return 1.0;
                case TimeUnit.Hours: return 60.0;
                default: return hoursPerDay * 60.0;
            }
        }

        static TimeUnit TimeBasis(CostRateUnit unit) => (TimeUnit)((int)unit % 4);

        /// <summary>The time expressed in the target unit.</summary>
        public static double Convert(Time time, TimeUnit targetUnit, double hoursPerDay) =>
            time.Value * MinutesIn(time.Unit, hoursPerDay) / MinutesIn(targetUnit, hoursPerDay);

        /// <summary>The rate expressed per the target unit's time.</summary>
        public static double Convert(CostRate rate, CostRateUnit targetUnit, double hoursPerDay) =>
            rate.Value * MinutesIn(TimeBasis(targetUnit), hoursPerDay) / MinutesIn(TimeBasis(rate.Unit), hoursPerDay);

        public static double Convert(Speed speed, SpeedUnit targetUnit)
        {
            var metersPerMinute = speed.Unit == SpeedUnit.MetersPerSecond ? speed.Value * 60.0 : speed.Value;
            return targetUnit == SpeedUnit.MetersPerSecond ? metersPerMinute / 60.0 : metersPerMinute;
        }

        public static double ConvertToInternalValue(CostRate rate, double hoursPerDay) => Convert(rate, CostRateUnit.PerMin, hoursPerDay);

        public static double ConvertToInternalValue(EnergyConsumptionRate rate) =>
            rate.Unit == EnergyConsumptionRateUnit.Kilowatts ? rate.Value * 1000.0 : rate.Value;
    }
}
