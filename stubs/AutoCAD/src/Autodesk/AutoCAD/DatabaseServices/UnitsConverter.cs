// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
using System;
namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>Factors between drawing length units.</summary>
    public static class UnitsConverter
    {
        private static double Meters(UnitsValue u)
        {
            switch (u)
            {
                case UnitsValue.Inches: return 0.0254;
                case UnitsValue.Feet: return 0.3048;
                case UnitsValue.Miles: return 1609.344;
                case UnitsValue.Millimeters: return 0.001;
                case UnitsValue.Centimeters: return 0.01;
                case UnitsValue.Meters: return 1.0;
                case UnitsValue.Kilometers: return 1000.0;
                case UnitsValue.Microinches: return 0.0254e-6;
                case UnitsValue.Mils: return 0.0254e-3;
                case UnitsValue.Yards: return 0.9144;
                case UnitsValue.Angstroms: return 1e-10;
                case UnitsValue.Nanometers: return 1e-9;
                case UnitsValue.Microns: return 1e-6;
                default: return 1.0;
            }
        }
        /// <summary>What a length in <paramref name="from"/> is multiplied by to give it in <paramref name="to"/> (1 for unitless).</summary>
        public static double GetConversionFactor(UnitsValue from, UnitsValue to) =>
            from == UnitsValue.Undefined || to == UnitsValue.Undefined ? 1.0 : Meters(from) / Meters(to);
    }
}
