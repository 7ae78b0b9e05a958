using System;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.Core.Data.Interfaces;
using Autodesk.Factory.Core.FDMUtils;
namespace Autodesk.Factory.DwgUtils 
{
	/// <summary>
	/// When specifing a StringValueEvaluator via the FactoryPropertyRegistry (which these are exposed this way)
	/// this will only use the data available in the database - stores the documents length, angle, and area units
	/// and their factors.
	/// </summary>
	class DBonlyStringEvaluator : IStringValueConverter
	{
		#region IStringValueConverter implementation

        /// <summary>
        /// Converts a numeric string between data model and document units using only the units
        /// stored in the drawing database of nativeObject.
        /// </summary>
        public string ValueAsString(object nativeObject, string stringValue, string unitsType, bool dataModelToDocument, bool includeUnits)
        {
            if (nativeObject == null)
            {
                throw new ArgumentNullException("nativeObject");
            }

            var database = Common.Dwg.DatabaseUtilities.GetDatabase(nativeObject);
            if (database == null)
            {
                // With no database reachable from the object, the input string is passed through
                // unchanged.
                return stringValue;
            }

            double testDouble = 0.0;
            // Only plain numbers are converted; any text that fails double parsing, such as an
            // expression, is returned as is.
            if (!double.TryParse(stringValue, out testDouble))
                return stringValue; // probably an expression, so can't covert.

            // An Aunits value of 3 means the drawing already uses radians, so the factor is 1; any
            // other setting is treated as degrees, using pi/180.
            var info = new DocUnitInfo
            {
                DocLengthUnitFactor = Common.Dwg.DatabaseUtilities.GetUnitsConversionFactor(database),
                DocLengthUnitString = DBUnitUtils.GetInsUnitShort(database),
                DocAngleUnitFactor = database.Aunits == 3 ? 1.0 : Math.PI / 180.0,
                DocAngleUnitString = string.Empty,
            };

            return FDMUtils.GetValueStringByUnitType(stringValue, unitsType, dataModelToDocument, includeUnits, info);
        }

#endregion
	}
}
