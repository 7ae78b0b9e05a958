// Stand-in for the Inventor API: a document's units. Expressions are a number with an optional unit
// (mm, cm, m, in, ft, deg, rad), read into database units (cm, rad); a bare number is in the
// units asked for (the document's display units: its length units; degrees for angles). Values
// are written back the same way, with the unit's symbol.
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Inventor
{
    internal class UnitsOfMeasureObject : UnitsOfMeasure
    {
        public UnitsTypeEnum LengthUnits { get; set; } = UnitsTypeEnum.kMillimeterLengthUnits;

        public double GetValueFromExpression(string Expression, object UnitsSpecifier)
        {
            Match m = Regex.Match(Expression ?? "", @"^\s*([-+]?[0-9]*\.?[0-9]+(?:[eE][-+]?[0-9]+)?)\s*([a-zA-Z]*)\s*$");
            if (!m.Success)
                throw new ArgumentException("Not a value expression: " + Expression);
            double value = double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture);
            string unit = m.Groups[2].Value.ToLowerInvariant();
            if (unit.Length == 0)
                unit = UnitName(UnitsSpecifier);
            return value * Factor(unit);
        }

        /// <summary>The value (database units) in the units given, with the unit's symbol ("25 mm").</summary>
        public string GetStringFromValue(double Value, object UnitsSpecifier)
        {
            string unit = UnitName(UnitsSpecifier);
            return (Value / Factor(unit)).ToString(CultureInfo.InvariantCulture) + " " + unit;
        }

        /// <summary>True when both specifiers are lengths, or both angles.</summary>
        public bool CompatibleUnits(object UnitsSpecifierOne, object UnitsSpecifierTwo)
        {
            string one = Kind(UnitName(UnitsSpecifierOne)), two = Kind(UnitName(UnitsSpecifierTwo));
            return one != null && one == two;
        }

        /// <summary>A unit name as it is, or the name of a units type (the document's for the display units).</summary>
        private string UnitName(object specifier)
        {
            if (specifier is string name)
                return name.ToLowerInvariant();
            if (specifier is UnitsTypeEnum u)
                return u == UnitsTypeEnum.kDefaultDisplayAngleUnits ? "deg" : LengthUnitName(u == UnitsTypeEnum.kDefaultDisplayLengthUnits ? LengthUnits : u);
            return string.Empty;
        }

        private static string Kind(string unit) =>
            unit == "deg" || unit == "rad" ? "angle" : unit == "mm" || unit == "cm" || unit == "m" || unit == "in" || unit == "ft" ? "length" : null;

        /// <summary>Database units (cm, rad) per one of the unit.</summary>
        private static double Factor(string unit)
        {
            switch (unit)
            {
                case "mm": return 0.1;
                case "cm": return 1;
                case "m": return 100;
                case "in": return 2.54;
                case "ft": return 30.48;
                case "deg": return Math.PI / 180;
                case "rad": return 1;
                default: throw new ArgumentException("Unknown unit: " + unit);
            }
        }

        private static string LengthUnitName(UnitsTypeEnum units)
        {
            switch (units)
            {
                case UnitsTypeEnum.kMillimeterLengthUnits: return "mm";
                case UnitsTypeEnum.kMeterLengthUnits: return "m";
                case UnitsTypeEnum.kInchLengthUnits: return "in";
                case UnitsTypeEnum.kFootLengthUnits: return "ft";
                default: return "cm";
            }
        }
    }
}
