using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Factory.AutoCAD.Core.DwgResources;
using Autodesk.Factory.AutoCAD.DatabaseServices;
using System;
using System.Collections.Generic;

namespace Autodesk.Factory.DwgUtils
{
    public static class HideUtilities
    {
        private const string IsolatedObjectsDictionary = "AEC_ISOLATED_OBJECTS";
        private const string IsolatedObjectsXrecord = "AEC_ISOLATED_OBJECTS_XRECORD";
        private const string IsolatedObjectsXData = "AEC_ISOLATEDOBJECTS_XDATA";
        /// <summary>
        /// Temporarily hide or unhide the drawable object.
        /// </summary>
        /// <param name="id">ObjectId to be hidden/unhidden.</param>
        /// <param name="hide">Boolean used to indicate if object should be hidden or unhidden.</param>
        public static void HideObject(this ObjectId id, bool hide)
        {
            // Commits only if hiding succeeds; an exception disposes the transaction and rolls
            // back the visibility, xdata and record changes together.
            using (Transaction trans = id.Database.TransactionManager.StartTransaction())
            {
                var entity = (Entity)trans.GetObject(id, OpenMode.ForWrite);
                entity.HideObject(trans, hide);
                trans.Commit();
            }
        }

        /// <summary>
        /// Temporarily hide or unhide the drawable object.
        /// </summary>
        /// <param name="entity">Entity to be hidden/unhidden.</param>
        /// <param name="trans">Containing Transaction for the DWG.</param>
        /// <param name="hide">Boolean used to indicate if object should be hidden or unhidden.</param>
        public static void HideObject(this Entity entity, Transaction trans, bool hide)
        {
            entity.Visible = !hide;
            Database database = entity.Database;
            // The application name must be registered before xdata naming it can be assigned;
            // AutoCAD rejects xdata for an unregistered application.
            XDataUtilities.RegisterApplicationName(IsolatedObjectsXData, database);

            using (ResultBuffer buf = new ResultBuffer())
            {
                if (hide)
                {
                    buf.Add(new TypedValue((int)DxfCode.ExtendedDataRegAppName, IsolatedObjectsXData));
                    buf.Add(new TypedValue((int)DxfCode.ExtendedDataInteger16, 100));
                    buf.Add(new TypedValue((int)DxfCode.ExtendedDataInteger16, 1));
                    entity.XData = buf;
                }
                else if (entity.GetXDataForApplication(IsolatedObjectsXData) != null)
                {
                    // Xdata holding only the application name, with no values after it, removes
                    // this application's xdata from the entity and leaves other applications'
                    // xdata alone.
                    buf.Add(new TypedValue((int)DxfCode.ExtendedDataRegAppName, IsolatedObjectsXData));
                    entity.XData = buf;
                }
            }

            //Add the object to a dictionary so we can hide the object while exporting a DWG
            if (hide)
                database.AddObjectToIsolatedObjectsDictionary(trans, entity.Id);
            else
                database.RemoveObjectFromIsolatedObjectsDictionary(trans, entity.Id);
        }

        private static void AddObjectToIsolatedObjectsDictionary(this Database database, Transaction trans, ObjectId id)
        {
            var xrec = database.GetIsolatedObjectsXrecord(trans);
            // A new Xrecord has no data, so the first hidden id starts the list.
            if (xrec.Data == null)
            {
                TypedValue value = new TypedValue((int)DxfCode.HardPointerId, id);
                xrec.Data = new ResultBuffer(value);
            }
            else if (xrec.Data.IndexOfObjectId(id) == -1)
            {
                TypedValue value = new TypedValue((int)DxfCode.HardPointerId, id);
                // The existing list is copied and a new buffer assigned, because assigning Data is
                // what writes the change to the Xrecord.
                var typedValues = xrec.Data.AsArray();
                typedValues = new List<TypedValue>(typedValues) { value }.ToArray();
                xrec.Data = new ResultBuffer(typedValues);
            }
        }

        private static void RemoveObjectFromIsolatedObjectsDictionary(this Database database, Transaction trans, ObjectId id)
        {
            var xrec = database.GetIsolatedObjectsXrecord(trans);
            // An empty record means nothing is hidden, so there is nothing to remove.
            if(xrec.Data != null)
            {
                var index = xrec.Data.IndexOfObjectId(id);
                if (index != -1)
                {
                    // Removes the single entry at the index found, so a duplicate id further along
                    // would stay listed. The add path never writes a duplicate.
                    var typedValues = xrec.Data.AsArray();
                    var valueList = new List<TypedValue>(typedValues);
                    valueList.RemoveAt(index);
                    typedValues = valueList.ToArray();
                    xrec.Data = new ResultBuffer(typedValues);
                }
            }
        }

        /// <summary>
        /// Returns the position of the first hard-pointer entry equal to id, or -1 if none. Entries
        /// of other type codes are skipped.
        /// </summary>
        private static int IndexOfObjectId(this ResultBuffer resBuf, ObjectId id)
        {
            var list = resBuf.AsArray();
            for (int i = 0; i < list.Length; i++)
            {
                if (list[i].TypeCode == ((int)DxfCode.HardPointerId) && id.Equals(list[i].Value))
                {
                    return i;
                }
            }
            return -1;
        }

        //Use this method to add/remove objects from a dictionary. We use the dictionary so that we don't need to loop through
        //all the objects in the model space to find the filtered ones when exporting a DWG.
        private static Xrecord GetIsolatedObjectsXrecord(this Database database, Transaction trans)
        {
            // Opened for write because the entry may be created below.
            var dict = (DBDictionary)trans.GetObject(database.NamedObjectsDictionaryId, OpenMode.ForWrite);
            var hiddenObjectsDict = dict.GetOrCreateEntry<DBDictionary>(IsolatedObjectsDictionary, OpenMode.ForWrite, trans);

            if (hiddenObjectsDict.Contains(IsolatedObjectsXrecord))
            {
                var recordId = hiddenObjectsDict.GetAt(IsolatedObjectsXrecord);
                return (Xrecord)trans.GetObject(recordId, OpenMode.ForWrite);
            }
            else
            {
                // The record is created on first use and added to the transaction, so it is
                // committed with the caller's changes.
                var isolatedObjectsXrecord = new Xrecord();
                hiddenObjectsDict.SetAt(IsolatedObjectsXrecord, isolatedObjectsXrecord);
                trans.AddNewlyCreatedDBObject(isolatedObjectsXrecord, true);

                return isolatedObjectsXrecord;
            }
        }
    }
}
