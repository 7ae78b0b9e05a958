using System.Globalization;
using System.Text.RegularExpressions;

namespace Autodesk.Factory.Core.AssetVariant.Utilities
{
    public static partial class AssetVariantsHelper
    {
        private static readonly Regex s_lengthExpression = new Regex(@"^\s*([-+]?\d*\.?\d+(?:[eE][-+]?\d+)?)\s*(mm|cm|m|in|ft|)\s*$", RegexOptions.IgnoreCase);

        /// <summary>
        /// The database value (centimetres) of a length expression: a number with an optional unit (mm, cm,
        /// m, in, ft; none means defaultUnits). Null when the text is not such an expression.
        /// </summary>
        public static object GetParameterDatabaseValueFromExpression(string expression, string defaultUnits, Inventor.Document document)
        {
            Match match = s_lengthExpression.Match(expression ?? string.Empty);
            if (!match.Success)
                return null;
            double value = double.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture);
            string units = match.Groups[2].Value.Length == 0 ? defaultUnits : match.Groups[2].Value;
            switch ((units ?? "cm").ToLowerInvariant())
            {
                case "mm": return value / 10.0;
                case "cm": return value;
                case "m": return value * 100.0;
                case "in": return value * 2.54;
                case "ft": return value * 30.48;
                default: return null;
            }
        }
    }
}
