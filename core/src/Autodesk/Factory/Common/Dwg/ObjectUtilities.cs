using System;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Factory.Common.Dwg
{
    /// <summary>
    /// Factory data on drawing objects: an xrecord named after the application in the object's
    /// extension dictionary, holding the entity id and the object's handle (to spot copies).
    /// </summary>
    public static class ObjectUtilities
    {
        /// <summary>The object's xrecord of the application; made (with the extension dictionary) when asked, else null.</summary>
        public static Xrecord GetObjectXrecord(Transaction transaction, DBObject dbObject, bool createIfNotExist, string applicationName, OpenMode openMode)
        {
            if (dbObject.ExtensionDictionary.IsNull)
            {
                if (!createIfNotExist) return null;
                dbObject.UpgradeOpen();
                dbObject.CreateExtensionDictionary();
            }
            var dictionary = (DBDictionary)transaction.GetObject(dbObject.ExtensionDictionary, createIfNotExist ? OpenMode.ForWrite : OpenMode.ForRead);
            if (dictionary.Contains(applicationName))
                return (Xrecord)transaction.GetObject(dictionary.GetAt(applicationName), openMode);
            if (!createIfNotExist) return null;
            var xrecord = new Xrecord();
            dictionary.SetAt(applicationName, xrecord);
            transaction.AddNewlyCreatedDBObject(xrecord, true);
            return xrecord;
        }

        /// <summary>Writes the entity id and the object's current handle.</summary>
        public static void SetFactoryData(Transaction transaction, DBObject dbObject, string entityId, string applicationName)
        {
            var xrecord = GetObjectXrecord(transaction, dbObject, true, applicationName, OpenMode.ForWrite);
            xrecord.Data = new ResultBuffer(new TypedValue((int)DxfCode.Text, entityId ?? string.Empty), new TypedValue((int)DxfCode.Text, dbObject.Handle.ToString()));
        }

        /// <summary>Reads the entity id and handle written by SetFactoryData (empty strings when there are none).</summary>
        public static void GetFactoryData(Transaction transaction, DBObject dbObject, string applicationName, out string entityId, out string handle)
        {
            entityId = string.Empty;
            handle = string.Empty;
            var xrecord = GetObjectXrecord(transaction, dbObject, false, applicationName, OpenMode.ForRead);
            var values = xrecord?.Data?.AsArray();
            if (values == null) return;
            if (values.Length > 0) entityId = Convert.ToString(values[0].Value);
            if (values.Length > 1) handle = Convert.ToString(values[1].Value);
        }

        /// <summary>Erases the object; a block reference takes its attributes along.</summary>
        public static void DeleteDBObject(Transaction transaction, DBObject dbObject)
        {
            if (dbObject is BlockReference reference)
                foreach (ObjectId id in reference.AttributeCollection)
                    if (!id.IsErased) transaction.GetObject(id, OpenMode.ForWrite).Erase();
            dbObject.UpgradeOpen();
            dbObject.Erase();
        }
    }
}
