using System;
using System.IO;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Factory.AutoCAD.DatabaseServices;

namespace Autodesk.Factory.FileManagementSystem.Common
{
    public static partial class FactoryFileManagementSystem
    {
        /// <summary>
        /// A drawing is a factory layout when it holds the factory dictionary. The layout's other
        /// files (.iam, .nwf) sit beside the drawing with the same name and count through it.
        /// </summary>
        public static bool IsFactoryLayoutFile(string filePath)
        {
            if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath)) return false;
            if (!string.Equals(Path.GetExtension(filePath), ".dwg", StringComparison.OrdinalIgnoreCase))
            {
                string drawing = Path.ChangeExtension(filePath, ".dwg");
                return File.Exists(drawing) && IsFactoryLayoutFile(drawing);
            }
            try
            {
                using (var database = new Database(false, true))
                {
                    database.ReadDwgFile(filePath, FileShare.Read, true, null);
                    using (var transaction = database.TransactionManager.StartTransaction())
                    {
                        var nod = (DBDictionary)transaction.GetObject(database.NamedObjectsDictionaryId, OpenMode.ForRead);
                        return nod.Contains(FactoryDictionaryExtensions.FactoryDictionaryName);
                    }
                }
            }
            catch (Exception)
            {
                return false; // not a drawing the database can read
            }
        }
    }
}
