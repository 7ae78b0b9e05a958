using System;
using System.Collections.Generic;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Factory.Common.Dwg;
using Autodesk.Factory.Common.Utility;


namespace Autodesk.Factory.Design.DwgToFactory
{
    /// <summary>
    /// Serialize utility of overlays
    /// </summary>
    internal static class OverlaysSerializeUtils
    {
        #region Const

        /// <summary>
        /// The name of the dictionary storing overlays of a database.
        /// </summary>
        private const string OverlayDictionaryName = "FACT_Overlays";

        #endregion Const

        /// <summary>
        /// Get Dictionary key from file path and it's valid name.
        /// </summary>
        /// <param name="filePath">file path of the Overlay</param>
        /// <param name="name">name of the Overlay</param>
        /// <returns>the key in database dictionary.</returns>
        internal static string GetDictionaryKey(string filePath, string name)
        {
            // The key is the MD5 of the path and name joined with no separator, so pairs whose
            // concatenations match produce the same key and overwrite each other's entry.
            return MD5Util.CalcMD5(filePath + name);
        }


        /// <summary>
        /// Remove the overlay block reference from model space.
        /// </summary>
        /// <param name="database">The <see cref="Database"/> clicked by user.</param>
        /// <param name="trans">Trans action.</param>
        /// <param name="xrefId">ObjectId of the block told to remove.</param>
        internal static void RemoveRefsToBlock(Database database, Transaction trans, ObjectId xrefId)
        {
            BlockTable blockTable = (BlockTable)trans.GetObject(database.BlockTableId, OpenMode.ForRead);
            BlockTableRecord modelSpace =
                (BlockTableRecord)trans.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite);

            // Only model space is scanned; references to the block placed in other layouts or
            // nested inside other blocks are left in place.
            foreach (ObjectId id in modelSpace)
            {
                // Entities are opened for read; only matching block references are upgraded for
                // write before being erased.
                BlockReference reference = trans.GetObject(id, OpenMode.ForRead) as BlockReference;
                if (reference != null && reference.BlockTableRecord == xrefId)
                {
                    reference.UpgradeOpen();
                    reference.Erase();
                }
            }
        }

        /// <summary>
        /// Remove xref files and dictionaries
        /// </summary>
        /// <param name="database"> Database clicked by user.</param>
        /// <param name="overlayDict"> dictionary with key and value for xrefs</param>
        internal static void RemoveXrefFiles(Database database, Dictionary<string, ObjectId> overlayDict)
        {
            // Passing false means the dictionary is not created here; a database with no overlays
            // stays unchanged.
            ObjectId dictObjId = DatabaseUtilities.GetSubDictionaryFromNod(database, OverlayDictionaryName, false);

            if (dictObjId == ObjectId.Null)
            {
                // Currently, there is no overlays
                return;
            }

            using (var trans = database.TransactionManager.StartTransaction())
            {
                var dictionary = (DBDictionary)trans.GetObject(dictObjId, OpenMode.ForWrite);

                foreach (KeyValuePair<string, ObjectId> kvp in overlayDict)
                {
                    ObjectId id = kvp.Value;
                    // The cast yields null if the id no longer names a block table record, so the
                    // dictionary key and references are still cleaned up when the block is already
                    // gone.
                    var record = trans.GetObject(id, OpenMode.ForWrite) as BlockTableRecord;
                    if (record != null)
                    {
                        record.Erase();
                    }
                    string key = kvp.Key;
                    // Removing a key that is not in the dictionary is tolerated, which lets
                    // callers pass ids that were never stored.
                    dictionary.Remove(key);

                    // References are erased in the same transaction as their block, so either all
                    // of these changes commit together or none do.
                    RemoveRefsToBlock(database, trans, id);
                }

                trans.Commit();
            }
        }

        /// <summary>
        /// Gets the overlays block table record.
        /// </summary>
        /// <param name="database">The <see cref="Database"/>.</param>
        /// <returns>Referenced records.</returns>
        internal static Dictionary<string, ObjectId> GetOverlaysBlockTableRecord(Database database)
        {
            Dictionary<string, ObjectId> dict = new Dictionary<string, ObjectId>();
            ObjectId dictObjId = DatabaseUtilities.GetSubDictionaryFromNod(database, OverlayDictionaryName, false);

            if (dictObjId != ObjectId.Null)
            {
                using (var trans = database.TransactionManager.StartTransaction())
                {
                    var dictionary = trans.GetObject(dictObjId, OpenMode.ForRead) as DBDictionary;
                    foreach (DBDictionaryEntry objpair in dictionary)
                    {
                        ObjectId id = objpair.Value;
                        // Entries are assumed to be Xrecords; any other object type in this
                        // dictionary makes the record null and fails on the next access.
                        var record = trans.GetObject(id, OpenMode.ForRead) as Xrecord;

                        string key = objpair.Key;
                        ObjectId xrefId = ObjectId.Null;
                        var typedValues = record.Data.AsArray();
                        // Only the first group code 330 (soft-pointer id) is used; any later ones
                        // are ignored.
                        for (int i = 0; i < typedValues.Length; i++)
                        {
                            if (typedValues[i].TypeCode == (short)DxfCode.SoftPointerId)
                            {
                                xrefId = (ObjectId)typedValues[i].Value;
                                break;
                            }
                        }

                        // Entries lacking a pointer are skipped rather than returned with a null
                        // id.
                        if (!string.IsNullOrEmpty(key) && !xrefId.IsNull)
                        {
                            dict.Add(key, xrefId);
                        }
                    }
                }
            }

            return dict;
        }


        /// <summary>
        /// Store some data into the subdictionary owned by a given object in a
        /// <see cref="Database"/>.
        /// </summary>
        /// <param name="overlayDictId">The ObjectId of the Overlay dictionary.</param>
        /// <param name="key">The key to be used for storing the data.</param>
        /// <param name="xrefId">Blocktablerecord.</param>
        /// <returns>ObjectId of the saved data.</returns>
        private static ObjectId SetData(ObjectId overlayDictId, string key, ObjectId xrefId)
        {
            // Code 330 stores the block id as a soft pointer, matching the code read back by
            // GetOverlaysBlockTableRecord.
            using (var rb = new ResultBuffer())
            {
                rb.Add(new TypedValue((int)DxfCode.SoftPointerId, xrefId));

                using (var trans = overlayDictId.Database.TransactionManager.StartTransaction())
                {
                    // The dictionary is opened through the id inside the transaction started
                    // above, so the write is committed with it.
                    DBDictionary overlayDictionary = (DBDictionary)overlayDictId.GetObject(OpenMode.ForWrite);

                    var data = new Xrecord()
                    {
                        Data = rb
                    };

                    // SetAt replaces any existing entry under the same key, so saving the same
                    // overlay twice keeps one record.
                    overlayDictionary.SetAt(key, data);
                    // The new Xrecord must be registered with the transaction after SetAt gives it
                    // an owner, otherwise it is not committed.
                    trans.AddNewlyCreatedDBObject(data, true);
                    ObjectId recordId = data.ObjectId;

                    trans.Commit();
                    return recordId;
                }
            }
        }

        /// <summary>
        /// Stores the overlays block table record.
        /// </summary>
        /// <param name="database">The <see cref="Database"/>.</param>
        /// <param name="xrefs">The dictionary of trunk and database xref ids.</param>
        internal static void SaveOverlaysBlockTableRecord(Database database, Dictionary<string, ObjectId> xrefs)
        {
            // Here true creates the overlay dictionary if it is missing; each entry is then saved
            // in its own transaction, so a failure partway keeps the earlier entries.
            ObjectId overlayDictId = DatabaseUtilities.GetSubDictionaryFromNod(database, OverlayDictionaryName, true);

            foreach (KeyValuePair<string, ObjectId> kvp in xrefs)
            {
                SetData(overlayDictId, kvp.Key, kvp.Value);
            }
        }
    }
}
