/*
 * Reads and writes extended data (XData) on AutoCAD database objects, keyed by a registered
 * application name. Most operations come in two forms: an ObjectId form that opens the object in
 * its own transaction and commits, and a DBObject form that works on an object the caller already
 * has open. Writers first register the application name in the RegAppTable (unless told not to),
 * then fetch the object's buffer for that name, append or replace entries, and assign the whole
 * buffer back to XData. Named values are stored as a name entry followed directly by its value
 * entry, and the named setters and getter depend on that pairing.
 */
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Factory.AutoCAD.DatabaseServices;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Autodesk.Factory.AutoCAD.Core.DwgResources
{
    /// <summary>
    /// Provides methods for manipulating XData parameters in DwgEntities
    /// </summary>
    public static class XDataUtilities
    {
        #region RegisterApplicationName

        /// <summary>
        /// Registers the given application name in the ACAD.regApp table. 
        /// This is required before adding a given application name in 
        /// the XData list of the entity.
        /// </summary>
        public static void RegisterApplicationName(string applicationName, Autodesk.AutoCAD.DatabaseServices.Database database)
        {
            // An empty name is rejected with ArgumentNullException as well, not ArgumentException.
            if (string.IsNullOrEmpty(applicationName))
                throw new ArgumentNullException("applicationName");
            if (database == null)
                throw new ArgumentNullException("database");

            // Commit is reached only when a record is added; when the name already exists the
            // transaction is disposed without commit, which loses nothing because nothing was
            // changed.
            using (Autodesk.AutoCAD.DatabaseServices.Transaction tr = database.TransactionManager.StartOpenCloseTransaction())
            {
                Autodesk.AutoCAD.DatabaseServices.RegAppTable regTable = (Autodesk.AutoCAD.DatabaseServices.RegAppTable)tr.GetObject(database.RegAppTableId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead);
                // This check makes the call repeatable: registering the same name twice adds only
                // one record.
                if (!regTable.Has(applicationName))
                {
                    using (Autodesk.AutoCAD.DatabaseServices.RegAppTableRecord record = new Autodesk.AutoCAD.DatabaseServices.RegAppTableRecord())
                    {
                        record.Name = applicationName;
                        // The table was opened ForRead so that the common case (name already
                        // present) takes no write lock; it must be upgraded before Add or the Add
                        // fails.
                        regTable.UpgradeOpen();
                        regTable.Add(record);
                        // Must follow Add so the transaction takes ownership of the new record;
                        // without it the record would not be committed with the table.
                        tr.AddNewlyCreatedDBObject(record, true);
                        tr.Commit();
                    }
                }
            }
        }

        #endregion RegisterApplicationName

        #region RemoveXData

        /// <summary>
        /// removes the XData list of the given entity
        /// </summary>
        public static void RemoveXData(Autodesk.AutoCAD.DatabaseServices.ObjectId entityId, string applicationName)
        {
            // A null id throws, but an erased or invalid id returns quietly, so removing XData
            // from a deleted object is a no-op.
            if (entityId.IsNull)
                throw new ArgumentNullException("entityId");
            if (string.IsNullOrEmpty(applicationName))
                throw new ArgumentNullException("applicationName");
            if (entityId.IsEffectivelyErased || entityId.IsErased || !entityId.IsValid)
                return;

            using (Autodesk.AutoCAD.DatabaseServices.Transaction tr = entityId.Database.TransactionManager.StartOpenCloseTransaction())
            {
                // The object is opened ForWrite and the transaction committed even when it has no
                // XData for this application.
                RemoveXData(tr.GetObject(entityId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite), applicationName);
                tr.Commit();
            }
        }

        /// <summary>
        /// Clears only this application's XData and leaves other applications' entries on the
        /// object untouched, because the assigned buffer holds just the application name entry. The
        /// object must be open for write whenever such XData exists.
        /// </summary>
        public static void RemoveXData(Autodesk.AutoCAD.DatabaseServices.DBObject entity, string applicationName)
        {
            if (entity == null)
                throw new ArgumentNullException("entity");
            if (string.IsNullOrEmpty(applicationName))
                throw new ArgumentNullException("applicationName");

            // Skipping the write when there is nothing to remove lets callers pass an object
            // opened ForRead in that case.
            if (HasXData(entity, applicationName))
            {
                using (Autodesk.AutoCAD.DatabaseServices.ResultBuffer value = new Autodesk.AutoCAD.DatabaseServices.ResultBuffer())
                {
                    value.AddValue(applicationName, Autodesk.AutoCAD.DatabaseServices.DxfCode.ExtendedDataRegAppName);
                    entity.XData = value;
                }
            }
        }

        #endregion RemoveXData

        #region HasXData

        /// <summary>
        /// An invalid id always returns false; an erased object returns false unless openErased is
        /// true, in which case it is opened and inspected anyway.
        /// </summary>
        public static bool HasXData(Autodesk.AutoCAD.DatabaseServices.ObjectId entityId, string applicationName, bool openErased = false)
        {
            if (entityId.IsNull)
                throw new ArgumentNullException("entityId");
            if (string.IsNullOrEmpty(applicationName))
                throw new ArgumentNullException("applicationName");

            if (!entityId.IsValid || (entityId.IsEffectivelyErased && !openErased))
                return false;

            // A regular transaction is started and never committed; it only reads, so aborting it
            // on dispose discards nothing.
            using (Autodesk.AutoCAD.DatabaseServices.Transaction tr = entityId.Database.TransactionManager.StartTransaction())
            {
                return HasXData(tr.GetObject(entityId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead, openErased), applicationName);
            }
        }

        public static bool HasXData(Autodesk.AutoCAD.DatabaseServices.DBObject entity, string applicationName)
        {
            if (entity == null)
                throw new ArgumentNullException("entity");
            if (string.IsNullOrEmpty(applicationName))
                throw new ArgumentNullException("applicationName");

            // GetXDataForApplication yields null when the object carries no XData under this name,
            // which is the whole test.
            return entity.GetXDataForApplication(applicationName) != null;
        }

        #endregion HasXData

        #region AddObjectToXData

        /// <summary>
        /// creates an application XData in the ACAD.regApp and addes the format code and the given data to 
        /// its xdata list
        /// </summary>		
        public static void AddObjectToXData(Autodesk.AutoCAD.DatabaseServices.ObjectId entityId, string applicationName, Autodesk.AutoCAD.DatabaseServices.DxfCode code, object value, bool registerApplication = true)
        {
            // Unlike RemoveXData, erased or invalid ids are not screened here; the failure
            // surfaces from GetObject instead.
            if (entityId.IsNull)
                throw new ArgumentNullException("entityId");
            if (string.IsNullOrEmpty(applicationName))
                throw new ArgumentNullException("applicationName");
            if (value == null)
                throw new ArgumentNullException("value");

            using (Autodesk.AutoCAD.DatabaseServices.Transaction tr = entityId.Database.TransactionManager.StartOpenCloseTransaction())
            {
                AddObjectToXData(tr.GetObject(entityId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite), applicationName, code, value, registerApplication);
                tr.Commit();
            }
        }

        /// <summary>
        /// creates an application XData in the ACAD.regApp and addes the format code and the given data to 
        /// its xdata list
        /// </summary>		
        public static void AddObjectToXData(Autodesk.AutoCAD.DatabaseServices.DBObject entity, string applicationName, Autodesk.AutoCAD.DatabaseServices.DxfCode code, object value, bool registerApplication = true)
        {
            if (entity == null)
                throw new ArgumentNullException("entity");
            if (string.IsNullOrEmpty(applicationName))
                throw new ArgumentNullException("applicationName");
            if (value == null)
                throw new ArgumentNullException("value");

            // Registration runs in a separate transaction on the entity's database. With
            // registerApplication false the caller must have registered the name already, since
            // AutoCAD refuses XData whose application name is not in the RegAppTable.
            if (registerApplication)
            {
                RegisterApplicationName(applicationName, entity.Database);
            }

            // A returned buffer already starts with the application name entry, so appending to it
            // keeps that entry at the head.
            Autodesk.AutoCAD.DatabaseServices.ResultBuffer resultBuffer = entity.GetXDataForApplication(applicationName);
            if (resultBuffer == null)
            {
                // The first entry of a fresh buffer must be the application name
                // (ExtendedDataRegAppName) followed by the data. Example: AddStringToXData(id,
                // "APP", "x") on an object without XData yields [(1001,"APP"),(1000,"x")].
                using (Autodesk.AutoCAD.DatabaseServices.ResultBuffer resultBufferNew = new Autodesk.AutoCAD.DatabaseServices.ResultBuffer())
                {
                    resultBufferNew.AddValue(applicationName, Autodesk.AutoCAD.DatabaseServices.DxfCode.ExtendedDataRegAppName);
                    resultBufferNew.Add(new Autodesk.AutoCAD.DatabaseServices.TypedValue((int)code, value));
                    entity.XData = resultBufferNew;
                }
            }
            else
            {
                // Values are appended with no duplicate check: a second call with "x" then "y"
                // gives [(1001,"APP"),(1000,"x"),(1000,"y")].
                resultBuffer.Add(new Autodesk.AutoCAD.DatabaseServices.TypedValue((int)code, value));
                entity.XData = resultBuffer;
            }
        }

        #endregion AddObjectToXData

        #region AddValueToXData

        /// <summary>
        /// Stores value under name: if an ASCII string entry equal to name exists, the entry right
        /// after it is replaced; otherwise the name and value pair is appended. Unlike
        /// AddObjectToXData, this works only through an ObjectId.
        /// </summary>
        public static void SetObjectInXData(Autodesk.AutoCAD.DatabaseServices.ObjectId entityId, string applicationName, Autodesk.AutoCAD.DatabaseServices.DxfCode code, string name, object value, bool registerApplication = true)
        {
            if (entityId.IsNull)
                throw new ArgumentNullException("entityId");
            if (string.IsNullOrEmpty(applicationName))
                throw new ArgumentNullException("applicationName");
            if (value == null)
                throw new ArgumentNullException("value");

            // Registration completes in its own transaction before the write transaction opens.
            Autodesk.AutoCAD.DatabaseServices.Database database = entityId.Database;
            if (registerApplication)
            {
                RegisterApplicationName(applicationName, database);
            }

            // One disposable buffer serves both the new-buffer path and the rebuild path below; it
            // is disposed after the commit.
            using (Autodesk.AutoCAD.DatabaseServices.ResultBuffer resultBufferNew = new Autodesk.AutoCAD.DatabaseServices.ResultBuffer())
            {
                using (Autodesk.AutoCAD.DatabaseServices.Transaction tr = database.TransactionManager.StartOpenCloseTransaction())
                {
                    Autodesk.AutoCAD.DatabaseServices.DBObject entity = tr.GetObject(entityId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite);

                    Autodesk.AutoCAD.DatabaseServices.ResultBuffer resultBuffer = entity.GetXDataForApplication(applicationName);
                    if (resultBuffer == null)
                    {
                        resultBuffer = resultBufferNew;
                        resultBuffer.AddValue(applicationName, Autodesk.AutoCAD.DatabaseServices.DxfCode.ExtendedDataRegAppName);
                        resultBuffer.AddValue(name, Autodesk.AutoCAD.DatabaseServices.DxfCode.ExtendedDataAsciiString);
                        resultBuffer.Add(new Autodesk.AutoCAD.DatabaseServices.TypedValue((int)code, value));
                    }
                    else
                    {
                        // The existing entries are worked on as an array so a single slot can be
                        // located and replaced by index.
                        Autodesk.AutoCAD.DatabaseServices.TypedValue[] array = resultBuffer.AsArray();

                        // TypedValue equality needs both type code and value to match, so only an
                        // ExtendedDataAsciiString entry whose text equals name is found; the first
                        // match wins.
                        int indexName = Array.IndexOf(array, new Autodesk.AutoCAD.DatabaseServices.TypedValue((int)Autodesk.AutoCAD.DatabaseServices.DxfCode.ExtendedDataAsciiString, name));
                        // Array.IndexOf returns one less than the lower bound (-1 here) when
                        // nothing matches, which selects the append path.
                        if (indexName < array.GetLowerBound(0))
                        {
                            // The buffer grows by two entries, name then value, after everything
                            // already stored.
                            resultBuffer.AddValue(name, Autodesk.AutoCAD.DatabaseServices.DxfCode.ExtendedDataAsciiString);
                            resultBuffer.Add(new Autodesk.AutoCAD.DatabaseServices.TypedValue((int)code, value));
                        }
                        else
                        {
                            int indexValue = indexName + 1;
                            // A name that is the last entry has no value slot after it, so the
                            // call throws and the transaction is left uncommitted, leaving the
                            // object unchanged.
                            if (indexValue > array.GetUpperBound(0))
                            {
                                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "index out of range: {0} (greater than upper bound: {1})", indexValue, array.GetUpperBound(0)));
                            }

                            // The stored value must already have the requested type code; for
                            // example a slot holding (1040, 1.0) cannot be overwritten with code
                            // 1000, and the call throws without committing.
                            if (array[indexValue].TypeCode != (int)code)
                            {
                                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "Invalid type: {0} (expected: {1})", array[indexValue].TypeCode, code));
                            }

                            // Example: [(1001,"APP"),(1000,"W"),(1040,1.0)] with name "W", code
                            // 1040, value 2.0 finds the name at index 1, so index 2 becomes
                            // (1040,2.0).
                            array.SetValue(new Autodesk.AutoCAD.DatabaseServices.TypedValue((int)code, value), indexValue);

                            // The updated array is copied into the fresh buffer, which is what
                            // gets assigned.
                            resultBuffer = resultBufferNew;
                            resultBuffer.AddRange(array);
                        }
                    }

                    // Assigning the buffer replaces all XData stored under this application name
                    // with the buffer's contents.
                    entity.XData = resultBuffer;

                    tr.Commit();
                }
            }
        }

        /// <summary>
        /// Same lookup, append and replace rules as SetObjectInXData, but visible only inside this
        /// assembly.
        /// </summary>
        internal static void SetNamedValueInXData(Autodesk.AutoCAD.DatabaseServices.ObjectId entityId, string applicationName, Autodesk.AutoCAD.DatabaseServices.DxfCode code, string name, object value, bool registerApplication = true)
        {
            if (entityId.IsNull)
                throw new ArgumentNullException("entityId");
            if (string.IsNullOrEmpty(applicationName))
                throw new ArgumentNullException("applicationName");
            if (value == null)
                throw new ArgumentNullException("value");

            Autodesk.AutoCAD.DatabaseServices.Database database = entityId.Database;
            if (registerApplication)
            {
                RegisterApplicationName(applicationName, database);
            }

            using (Autodesk.AutoCAD.DatabaseServices.ResultBuffer resultBufferNew = new Autodesk.AutoCAD.DatabaseServices.ResultBuffer())
            {
                using (Autodesk.AutoCAD.DatabaseServices.Transaction tr = database.TransactionManager.StartOpenCloseTransaction())
                {
                    Autodesk.AutoCAD.DatabaseServices.DBObject entity = tr.GetObject(entityId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite);

                    Autodesk.AutoCAD.DatabaseServices.ResultBuffer resultBuffer = entity.GetXDataForApplication(applicationName);
                    if (resultBuffer == null)
                    {
                        resultBuffer = resultBufferNew;
                        resultBuffer.AddValue(applicationName, Autodesk.AutoCAD.DatabaseServices.DxfCode.ExtendedDataRegAppName);
                        resultBuffer.AddValue(name, Autodesk.AutoCAD.DatabaseServices.DxfCode.ExtendedDataAsciiString);
                        resultBuffer.Add(new Autodesk.AutoCAD.DatabaseServices.TypedValue((int)code, value));
                    }
                    else
                    {
                        Autodesk.AutoCAD.DatabaseServices.TypedValue[] array = resultBuffer.AsArray();
                        Autodesk.AutoCAD.DatabaseServices.TypedValue typedValueName = new Autodesk.AutoCAD.DatabaseServices.TypedValue((int)Autodesk.AutoCAD.DatabaseServices.DxfCode.ExtendedDataAsciiString, name);
                        // Matches only an ASCII string entry whose text equals name; -1 means
                        // absent.
                        int indexName = Array.IndexOf(array, typedValueName);
                        if (indexName < array.GetLowerBound(0))
                        {
                            resultBuffer.AddValue(name, Autodesk.AutoCAD.DatabaseServices.DxfCode.ExtendedDataAsciiString);
                            resultBuffer.Add(new Autodesk.AutoCAD.DatabaseServices.TypedValue((int)code, value));
                        }
                        else
                        {
                            // Same bounds and type checks as SetObjectInXData; either failure
                            // throws before Commit, so nothing is written.
                            if (indexName + 1 > array.GetUpperBound(0))
                            {
                                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "index out of range: {0} (greater than upper bound: {1})", indexName + 1, array.GetUpperBound(0)));
                            }

                            if (array[indexName + 1].TypeCode != (int)code)
                            {
                                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "Invalid type: {0} (expected: {1})", array[indexName + 1].TypeCode, code));
                            }

                            array.SetValue(new Autodesk.AutoCAD.DatabaseServices.TypedValue((int)code, value), indexName + 1);

                            resultBuffer = resultBufferNew;
                            resultBuffer.AddRange(array);
                        }
                    }

                    entity.XData = resultBuffer;

                    tr.Commit();
                }
            }
        }

        /// <summary>
        /// The application name and name are validated by the DBObject overload only after the
        /// object is opened ForRead.
        /// </summary>
        public static object GetNamedValueInXData(Autodesk.AutoCAD.DatabaseServices.ObjectId entityId, string applicationName, Autodesk.AutoCAD.DatabaseServices.DxfCode code, string name)
        {
            if (entityId.IsNull)
                throw new ArgumentNullException("entityId");

            using (Autodesk.AutoCAD.DatabaseServices.Transaction tr = entityId.Database.TransactionManager.StartOpenCloseTransaction())
            {
                return GetNamedValueInXData(tr.GetObject(entityId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead), applicationName, code, name);
            }
        }

        /// <summary>
        /// Returns null when the object has no XData under applicationName, because the buffer
        /// passed on is then null.
        /// </summary>
        public static object GetNamedValueInXData(Autodesk.AutoCAD.DatabaseServices.DBObject entity, string applicationName, Autodesk.AutoCAD.DatabaseServices.DxfCode code, string name)
        {
            if (entity == null)
                throw new ArgumentNullException("entity");
            if (string.IsNullOrEmpty(applicationName))
                throw new ArgumentNullException("applicationName");
            if (string.IsNullOrEmpty(name))
                throw new ArgumentNullException("name");

            return GetNamedValueInXData(entity.GetXDataForApplication(applicationName), code, name);
        }

        /// <summary>
        /// Scans for the first entry with the requested type code whose immediately preceding entry
        /// has a value equal to name, and returns that entry's value. Example:
        /// [(1001,"APP"),(1000,"W"),(1040,2.0)] with code 1040 and name "W" returns 2.0. A null
        /// buffer, or no such pair, gives null.
        /// </summary>
        public static object GetNamedValueInXData(Autodesk.AutoCAD.DatabaseServices.ResultBuffer resultBuffer, Autodesk.AutoCAD.DatabaseServices.DxfCode code, string name)
        {
            if (resultBuffer != null)
            {
                Autodesk.AutoCAD.DatabaseServices.TypedValue[] array = resultBuffer.AsArray();
                Autodesk.AutoCAD.DatabaseServices.TypedValue? typedValueName = null;
                foreach (Autodesk.AutoCAD.DatabaseServices.TypedValue tv in array)
                {
                    // The first entry has no predecessor, so it can never match.
                    if (tv.TypeCode == (int)code && typedValueName != null)
                    {
                        // Equals on the stored value compares against a string, so a non-string
                        // predecessor never matches.
                        if (((Autodesk.AutoCAD.DatabaseServices.TypedValue)typedValueName).Value.Equals(name))
                        {
                            return tv.Value;
                        }
                    }

                    // Every entry becomes the predecessor for the next one, whatever its type
                    // code.
                    typedValueName = tv;
                }
            }
            return null;
        }

        /// <summary>
        /// Yields null when no matching pair exists; ExtendedDataAsciiString values are strings, so
        /// the cast holds for found values.
        /// </summary>
        public static string GetNamedStringInXData(Autodesk.AutoCAD.DatabaseServices.ObjectId entityId, string applicationName, string name)
        {
            return (string)GetNamedValueInXData(entityId, applicationName, Autodesk.AutoCAD.DatabaseServices.DxfCode.ExtendedDataAsciiString, name);
        }

        #endregion AddValueToXData

        #region AddStringToXData

        /// <summary>
        /// creates an application XData in the ACAD.regApp and addes AcGeDxfCode.ExtendedDataAsciiString
        /// and the given data to its xdata list
        /// </summary>	
        public static void AddStringToXData(Autodesk.AutoCAD.DatabaseServices.ObjectId entityId, string applicationName, string data, bool registerApplication = true)
        {
            // Appends rather than replaces, so repeated calls accumulate strings; a null data
            // throws ArgumentNullException from AddObjectToXData, reported under the name "value".
            AddObjectToXData(entityId, applicationName, Autodesk.AutoCAD.DatabaseServices.DxfCode.ExtendedDataAsciiString, data, registerApplication);
        }

        #endregion AddStringToXData

        #region ContainsDataInResultBuffer

        /// <summary>
        /// Linear scan that stops at the first entry matching both type code and value.
        /// </summary>
        public static bool ContainsDataInResultBuffer(Autodesk.AutoCAD.DatabaseServices.ResultBuffer resultBuffer, Autodesk.AutoCAD.DatabaseServices.DxfCode code, object data)
        {
            if (resultBuffer == null)
                throw new ArgumentNullException("resultBuffer");
            if (data == null)
                throw new ArgumentNullException("data");

            bool found = false;
            Autodesk.AutoCAD.DatabaseServices.TypedValue[] valuesInResults = resultBuffer.AsArray();
            foreach (Autodesk.AutoCAD.DatabaseServices.TypedValue tv in valuesInResults)
            {
                // Boxed Equals is type-sensitive: an int 5 does not match a stored short 5, so
                // data must have the exact runtime type of the stored value.
                if (tv.TypeCode == (int)code &&
                    tv.Value.Equals(data))
                {
                    found = true;
                    break;
                }
            }
            return found;
        }

        #endregion ContainsDataInResultBuffer
    }
}
