using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Factory.Common.Dwg
{
    public static partial class DatabaseUtilities
    {
        /// <summary>The drawing a native object belongs to (a database, a database object or an id), else null.</summary>
        public static Database GetDatabase(this object nativeObject)
        {
            switch (nativeObject)
            {
                case Database database: return database;
                case DBObject dbObject: return dbObject.Database;
                case ObjectId id: return id.Database;
                default: return null;
            }
        }

        /// <summary>
        /// Drawing units per centimetre (the data model's length unit), from the drawing's
        /// insertion units; for example 10 for millimetres. Unitless drawings count as centimetres.
        /// </summary>
        public static double GetUnitsConversionFactor(this Database database)
        {
            switch (database.Insunits)
            {
                case UnitsValue.Inches: return 1.0 / 2.54;
                case UnitsValue.Feet: return 1.0 / 30.48;
                case UnitsValue.Millimeters: return 10.0;
                case UnitsValue.Meters: return 0.01;
                case UnitsValue.Kilometers: return 0.00001;
                case UnitsValue.Microns: return 10000.0;
                case UnitsValue.Yards: return 1.0 / 91.44;
                default: return 1.0;
            }
        }
    
        /// <summary>Drawing units per centimetre: the factor a length in centimetres is multiplied by.</summary>
        public static double GetCMToInsunitsConversionFactor(Database database) => GetUnitsConversionFactor(database);

        /// <summary>The drawing's current annotation scale (drawing units per paper unit).</summary>
        public static double GetCurrentAnnotationScale(this Database database) => database.Cannoscale.Scale;

        /// <summary>
        /// A transaction on the native object's drawing: nested in the one already open, if any, so
        /// that disposing it never ends the caller's own transaction.
        /// </summary>
        public static Transaction GetOrStartTransaction(object nativeObject) =>
            GetDatabase(nativeObject).TransactionManager.StartTransaction();

        /// <summary>Reads a drawing file into a new database (null when the file cannot be read).</summary>
        public static Database LoadDwg(string fileName, bool buildDefaultDrawing, bool noDocument)
        {
            var database = new Database(false, true);
            try
            {
                database.ReadDwgFile(fileName, System.IO.FileShare.Read, true, null);
                return database;
            }
            catch (System.Exception)
            {
                database.Dispose();
                return null;
            }
        }
    }
}
