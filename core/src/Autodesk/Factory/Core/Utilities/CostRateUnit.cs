
namespace Autodesk.Factory.Core.Utilities
{
    /// <summary>Rates per unit of time; the Dollars* values are money rates on the same time bases.</summary>
    public enum CostRateUnit { PerSecond = 0, PerMin = 1, PerHour = 2, PerDay = 3, DollarsPerSecond = 4, DollarsPerMinute = 5, DollarsPerHour = 6, DollarsPerDay = 7 }
}
