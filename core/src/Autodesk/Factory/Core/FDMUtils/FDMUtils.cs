using System.Globalization;
using Autodesk.Factory.Core.Data.Interfaces;

namespace Autodesk.Factory.Core.FDMUtils
{
    public static partial class FDMUtils
    {
        /// <summary>
        /// Converts a number between data-model units (centimetres, radians) and the document's
        /// units for the parameter's units type ("Length", "Angularity"); other types and text
        /// that is not a number pass through unchanged. With includeUnits a document value gets
        /// the document's unit name.
        /// </summary>
        public static string GetValueStringByUnitType(string stringValue, string unitsType, bool dataModelToDocument, bool includeUnits, DocUnitInfo info)
        {
            double value;
            if (!double.TryParse(stringValue, NumberStyles.Float, CultureInfo.CurrentCulture, out value)) return stringValue;
            string unit;
            switch (unitsType)
            {
                case "Length":
                    value = dataModelToDocument ? value * info.DocLengthUnitFactor : value / info.DocLengthUnitFactor;
                    unit = info.DocLengthUnitString;
                    break;
                case "Angularity":
                    value = dataModelToDocument ? value / info.DocAngleUnitFactor : value * info.DocAngleUnitFactor;
                    unit = info.DocAngleUnitString;
                    break;
                default:
                    return stringValue;
            }
            string result = value.ToString(CultureInfo.CurrentCulture);
            return includeUnits && dataModelToDocument && !string.IsNullOrEmpty(unit) ? result + " " + unit : result;
        }
    }
}
