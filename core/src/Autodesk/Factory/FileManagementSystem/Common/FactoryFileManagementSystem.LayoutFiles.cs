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
namespace Autodesk.Factory.FileManagementSystem.Common
{
    public static partial class FactoryFileManagementSystem
    {
        /// <summary>
        /// Makes the files writable for the named action: a file that does not exist yet is fine,
        /// a read-only one has its read-only flag cleared. No vault is attached here.
        /// </summary>
        public static bool MakeFilesEditableWithActionDetails(string[] filePaths, string actionName)
        {
            foreach (var path in filePaths)
                if (File.Exists(path) && (File.GetAttributes(path) & FileAttributes.ReadOnly) != 0)
                    File.SetAttributes(path, File.GetAttributes(path) & ~FileAttributes.ReadOnly);
            return true;
        }

        /// <summary>The layout's data file: the drawing itself, as the layout's other files count through it.</summary>
        public static string GetDataFilePath(string layoutFilePath) => Path.ChangeExtension(layoutFilePath, ".dwg");
    }
}
