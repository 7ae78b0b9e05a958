
/*
 * Gives fixed English display strings for the cost-rate units; each property returns a constant
 * literal, with no lookup or localisation.
 */
namespace Autodesk.Factory.Utils.Properties
{
    /// <summary>Display strings of the units.</summary>
    public static class Resources
    {
        public static string Units_CostRate_PerSecond_Long => "per second";
        public static string Units_CostRate_PerMin_Long => "per minute";
        public static string Units_CostRate_PerHour_Long => "per hour";
        public static string Units_CostRate_PerDay_Long => "per day";
    }
}
