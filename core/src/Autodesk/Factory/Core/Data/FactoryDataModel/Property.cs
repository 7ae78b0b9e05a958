using System;
using System.Globalization;

namespace Autodesk.Factory.Core.Data.FactoryDataModel
{
    /// <summary>
    /// A named instance property. Value is kept in the invariant culture; DisplayInCAD says whether
    /// the host shows it (as a block attribute in AutoCAD).
    /// </summary>
    public class Property
    {
        public Property()
        {
        }

        public Property(string invariantName, string value, string category, PropertyDataType dataType, bool displayInCAD)
        {
            InvariantName = invariantName;
            Value = value;
            Category = category;
            DataType = dataType;
            DisplayInCAD = displayInCAD;
        }

        public string InvariantName { get; set; }

        public string Value { get; set; }

        public string Category { get; set; }

        public PropertyDataType DataType { get; set; }

        public bool DisplayInCAD { get; set; }

        /// <summary>Value formatted for the current culture (numbers use its decimal separator).</summary>
        public string ValueInCurrentCulture
        {
            get { return Reformat(Value, DataType, CultureInfo.InvariantCulture, CultureInfo.CurrentCulture); }
        }

        /// <summary>
        /// Copies name, value, category and data type from another property; DisplayInCAD only
        /// when copyDisplayInCAD is true.
        /// </summary>
        public void CopyFrom(Property other, bool copyDisplayInCAD)
        {
            if (other == null)
            {
                throw new ArgumentNullException("other");
            }
            InvariantName = other.InvariantName;
            Value = other.Value;
            Category = other.Category;
            DataType = other.DataType;
            if (copyDisplayInCAD)
            {
                DisplayInCAD = other.DisplayInCAD;
            }
        }

        /// <summary>
        /// Returns a numeric value (Integer, Number) written in the current culture as written in
        /// the invariant culture; other values, and text that does not parse, are returned as is.
        /// </summary>
        public static string ConvertToInvariantCultureRepresentation(string value, PropertyDataType dataType)
        {
            return Reformat(value, dataType, CultureInfo.CurrentCulture, CultureInfo.InvariantCulture);
        }

        private static string Reformat(string value, PropertyDataType dataType, CultureInfo from, CultureInfo to)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            if (dataType == PropertyDataType.Integer)
            {
                long integer;
                if (long.TryParse(value, NumberStyles.Integer, from, out integer))
                {
                    return integer.ToString(to);
                }
            }
            else if (dataType == PropertyDataType.Number)
            {
                double number;
                if (double.TryParse(value, NumberStyles.Float, from, out number))
                {
                    return number.ToString("R", to);
                }
            }
            return value;
        }
    }
}
