
/*
 * Time units; Second, Minute and Hour alias the plural members, and PropertyUnitConverter treats
 * Shift like Days.
 */
namespace Autodesk.Factory.Core.Utilities
{
    public enum TimeUnit { Seconds = 0, Minutes = 1, Hours = 2, Days = 3, Shift = 4, Second = Seconds, Minute = Minutes, Hour = Hours }
}
