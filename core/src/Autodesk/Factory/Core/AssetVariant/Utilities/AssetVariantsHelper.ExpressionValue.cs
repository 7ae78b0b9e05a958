// The product's own variant helpers (missing from the sources).
using System.Globalization;
using System.Text.RegularExpressions;

namespace Autodesk.Factory.Core.AssetVariant.Utilities
{
    public static partial class AssetVariantsHelper
    {
        /// <summary>
        /// A length expression (a number with an optional unit mm, cm, m, in or ft; a bare number is in
        /// <paramref name="defaultUnits"/>) as a double in database units (cm); null when the text is
        /// not such an expression. The callers give no document, so no parameter names are resolved.
        /// </summary>
        public static object GetParameterDatabaseValueFromExpression(string expression, string defaultUnits, Inventor.Document document)
        {
            Match m = Regex.Match(expression ?? string.Empty, @"^\s*([-+]?[0-9]*\.?[0-9]+(?:[eE][-+]?[0-9]+)?)\s*([a-zA-Z]*)\s*$");
            if (!m.Success)
                return null;
            double value = double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture);
            string unit = m.Groups[2].Value.Length > 0 ? m.Groups[2].Value : defaultUnits;
            switch ((unit ?? string.Empty).ToLowerInvariant())
            {
                case "mm": return value / 10;
                case "cm": return value;
                case "m": return value * 100;
                case "in": return value * 2.54;
                case "ft": return value * 30.48;
                default: return null;
            }
        }
    }
}
