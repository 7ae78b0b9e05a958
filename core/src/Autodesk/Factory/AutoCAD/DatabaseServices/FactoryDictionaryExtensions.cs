using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Factory.AutoCAD.DatabaseServices
{
    /// <summary>
    /// The factory dictionary under a drawing's named objects dictionary, and its entries.
    /// </summary>
    public static class FactoryDictionaryExtensions
    {
        public const string FactoryDictionaryName = "FACT_DICTIONARY";
        public const string InventorProjectFileName = "FACT_INVENTOR_PROJECT_FILE";

        /// <summary>
        /// The factory dictionary held by this (named objects) dictionary; opened for read it is
        /// null when absent, opened for write it is created when absent.
        /// </summary>
        public static DBDictionary GetFactoryDictionary(this DBDictionary dictionary, OpenMode mode, Transaction transaction)
            => dictionary.GetOrCreateEntry<DBDictionary>(FactoryDictionaryName, mode, transaction);

        /// <summary>
        /// The entry of that name opened in the mode; a missing entry is created only for write,
        /// for read it is null.
        /// </summary>
        public static T GetOrCreateEntry<T>(this DBDictionary dictionary, string name, OpenMode mode, Transaction transaction) where T : DBObject, new()
        {
            if (dictionary.Contains(name))
                return transaction.GetObject(dictionary.GetAt(name), mode) as T;
            if (mode != OpenMode.ForWrite)
                return null;
            dictionary.UpgradeOpen();
            var entry = new T();
            dictionary.SetAt(name, entry);
            transaction.AddNewlyCreatedDBObject(entry, true);
            return entry;
        }

        /// <summary>The stored project path (as stored: maybe relative), or an empty string.</summary>
        public static string GetInventorProjectFile(this DBDictionary factoryDictionary, Transaction transaction)
        {
            Xrecord record = factoryDictionary.GetOrCreateEntry<Xrecord>(InventorProjectFileName, OpenMode.ForRead, transaction);
            if (record?.Data == null) return string.Empty;
            foreach (TypedValue value in record.Data.AsArray())
                return value.Value as string ?? string.Empty;
            return string.Empty;
        }

        public static void SetInventorProjectFile(this DBDictionary factoryDictionary, string projectFile, Transaction transaction)
        {
            Xrecord record = factoryDictionary.GetOrCreateEntry<Xrecord>(InventorProjectFileName, OpenMode.ForWrite, transaction);
            var buffer = new ResultBuffer();
            buffer.AddDxfString(projectFile ?? string.Empty);
            record.Data = buffer;
        }
    }
}
