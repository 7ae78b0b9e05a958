// Stand-in for the Inventor API: a document's units. Expressions are a number with an optional unit
// (mm, cm, m, in, ft, deg, rad), read into database units (cm, rad); a bare number is in the
// document's display units (length units; degrees for angles).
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
            bool angle = UnitsSpecifier is UnitsTypeEnum u && u == UnitsTypeEnum.kDefaultDisplayAngleUnits;
            if (unit.Length == 0)
                unit = angle ? "deg" : LengthUnitName(LengthUnits);
            switch (unit)
            {
                case "mm": return value / 10;
                case "cm": return value;
                case "m": return value * 100;
                case "in": return value * 2.54;
                case "ft": return value * 30.48;
                case "deg": return value * Math.PI / 180;
                case "rad": return value;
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
