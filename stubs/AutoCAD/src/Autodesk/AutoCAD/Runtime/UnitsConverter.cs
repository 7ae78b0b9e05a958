// Stand-in for the AutoCAD runtime API: factors between drawing insertion units.
using System;
using Autodesk.AutoCAD.DatabaseServices;
namespace Autodesk.AutoCAD.Runtime
{
    public static class UnitsConverter
    {
        /// <summary>What one unit of <paramref name="from"/> is in <paramref name="to"/> (for example 25.4 from inches to millimetres); 1 when either is unitless.</summary>
        public static double GetConversionFactor(UnitsValue from, UnitsValue to)
        {
            double f = Metres(from), t = Metres(to);
            return f == 0 || t == 0 ? 1.0 : f / t;
        }

        private static double Metres(UnitsValue units)
        {
            switch (units)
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
                default: return 0;
            }
        }
    }
}
