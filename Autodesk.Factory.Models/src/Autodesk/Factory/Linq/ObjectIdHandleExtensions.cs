/*
 * Turns a hexadecimal handle string into a Handle and then into that database's ObjectId; for
 * example, "1A" becomes handle 26.
 */
using System;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Factory.AutoCAD.Runtime;
namespace Autodesk.Factory.Linq
{
    public static class ObjectIdHandleExtensions
    {
        public static Handle StringToHandle(string value)
        {
            var handleValue = Convert.ToInt64(value, 16);
            return new Handle(handleValue);
        }

        public static ObjectId HandleToObjectId(Database database, Handle handle)
        {
            // createIfNotFound is false, so the lookup creates no id for an unknown handle.
            return database.GetObjectId(false, handle, 0);
        }

        public static ObjectId ObjectIdFromString(Database database, string value)
        {
            var handle = StringToHandle(value);
            return HandleToObjectId(database, handle);
        }

    }
}
