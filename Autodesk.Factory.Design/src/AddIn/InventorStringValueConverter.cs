using System.Globalization;

using Inventor;

using Autodesk.Factory.Core.Data.Interfaces;

namespace Autodesk.Factory.Design.AddIn
{
    /// <summary>
    /// The add-in's value converter: turns data model (database) values of lengths and angles into
    /// the document's units and back, through the application's UnitsOfMeasure, with the unit's
    /// symbol when asked. Values of other kinds pass through as they are.
    /// </summary>
    public class InventorStringValueConverter : IStringValueConverter
    {
        private readonly Inventor.Application m_app;

        public InventorStringValueConverter(Inventor.Application application)
        {
            m_app = application;
        }

        public string ValueAsString(object nativeObject, string stringValue, string unitsType, bool dataModelToDocument, bool includeUnits)
        {
            UnitsOfMeasure unitsOfMeasure = m_app.UnitsOfMeasure;
            object documentUnits = GetDocumentUnits(unitsOfMeasure, unitsType);
            if (documentUnits == null || string.IsNullOrEmpty(stringValue))
                return stringValue;

            // The document's text (a number in its units, or with a unit of its own) becomes the database value.
            if (!dataModelToDocument)
                return unitsOfMeasure.GetValueFromExpression(stringValue, documentUnits).ToString(CultureInfo.InvariantCulture);

            // A data model value that is not a number (an expression) can't be converted.
            double value;
            if (!double.TryParse(stringValue, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                return stringValue;
            if (includeUnits)
                return unitsOfMeasure.GetStringFromValue(value, documentUnits);
            return (value / unitsOfMeasure.GetValueFromExpression("1", documentUnits)).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The document's display units for the units type: its length units for "Length" and length
        /// units, its angle units for "Angularity" and angle units; null for any other kind.
        /// </summary>
        private static object GetDocumentUnits(UnitsOfMeasure unitsOfMeasure, string unitsType)
        {
            if (string.IsNullOrEmpty(unitsType))
                return null;
            if (unitsType == "Length" || unitsOfMeasure.CompatibleUnits(unitsType, UnitsTypeEnum.kDefaultDisplayLengthUnits))
                return UnitsTypeEnum.kDefaultDisplayLengthUnits;
            if (unitsType == "Angularity" || unitsOfMeasure.CompatibleUnits(unitsType, UnitsTypeEnum.kDefaultDisplayAngleUnits))
                return UnitsTypeEnum.kDefaultDisplayAngleUnits;
            return null;
        }
    }
}
