using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Factory.Core.Utilities;

namespace Autodesk.Factory.Core.FDMUtils
{
    public static partial class DBUnitUtils
    {
        /// <summary>The data model's length unit for the drawing's insertion unit (centimetres when it has none the model knows).</summary>
        public static LengthUnit GetLengthUnitType(Database database)
        {
            switch (database.Insunits)
            {
                case UnitsValue.Millimeters: return LengthUnit.Millimeters;
                case UnitsValue.Meters: return LengthUnit.Meters;
                case UnitsValue.Inches: return LengthUnit.Inches;
                case UnitsValue.Feet: return LengthUnit.Feet;
                default: return LengthUnit.Centimeters;
            }
        }
    }
}
