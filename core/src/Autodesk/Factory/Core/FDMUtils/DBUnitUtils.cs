/*
 * Turns the drawing's insertion-unit setting into a short label with one switch over AutoCAD's
 * unit values.
 */
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Factory.Core.FDMUtils
{
    public static partial class DBUnitUtils
    {
        /// <summary>The short name of the drawing's insertion unit ("mm", "cm", "m", "in", "ft"...); empty when unitless.</summary>
        public static string GetInsUnitShort(Database database)
        {
            switch (database.Insunits)
            {
                case UnitsValue.Inches: return "in";
                case UnitsValue.Feet: return "ft";
                case UnitsValue.Millimeters: return "mm";
                case UnitsValue.Centimeters: return "cm";
                case UnitsValue.Meters: return "m";
                case UnitsValue.Kilometers: return "km";
                case UnitsValue.Microns: return "um";
                case UnitsValue.Yards: return "yd";
                // Not only unitless drawings land here: every unit not listed above, such as
                // miles, also gives an empty string, so callers cannot tell the two apart.
                default: return string.Empty;
            }
        }
    }
}
