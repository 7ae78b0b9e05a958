/*
 * Keeps typed preference objects in a drawing database as XML text inside an Xrecord. The Xrecord
 * is found by the path: named objects dictionary, then the "FactoryPreferences" dictionary, then a
 * per-type subdictionary, then a per-type Xrecord key. Each concrete subclass supplies its
 * subdictionary name, Xrecord key and embedded defaults resource through
 * FactoryPreferencesAttribute, which the private name helpers read by reflection. CreateInstance
 * reads stored XML through Load and falls back to the embedded defaults when nothing is stored or
 * IsValid is false. Instances built by Load, GetDefaults or Clone carry their database in m_db,
 * which Save writes back to.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using System.Linq;
using System.Globalization;
using System.Xml;
using System.Reflection;
using Acdbmgd = Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Factory.Common;
using Autodesk.Factory.AutoCAD.DatabaseServices;
using Autodesk.Factory.Linq;
namespace Autodesk.Factory.Models.RealDWG.Core
{
    /// <summary>
    /// Put on each concrete preferences class; GetFactoryPreferencesAttribute takes the first one
    /// found, inherited ones included, so these three names decide where that class is stored and
    /// which defaults resource it loads.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class FactoryPreferencesAttribute : Attribute
    {
        /// <summary>
        /// Name of the class's own subdictionary inside the shared "FactoryPreferences" dictionary.
        /// </summary>
        public String SubdictionaryName { get; set; }
        /// <summary>
        /// Key of the Xrecord, inside that subdictionary, that holds the serialized XML text.
        /// </summary>
        public String XRecordName { get; set; }
        /// <summary>
        /// Manifest resource name of the defaults XML; GetDefaults resolves it relative to the
        /// namespace of the preferences type.
        /// </summary>
        public String DefaultsResourceName { get; set; }
    } // end of class FactoryPreferencesAttribute

    [Serializable]
    public abstract class FactoryPreferences : ICloneable
    {
        /// <summary>
        /// Top-level dictionary under the named objects dictionary, shared by every preference
        /// type; each type gets its own subdictionary below it.
        /// </summary>
        private const string FactoryPreferenceDictionaryName = "FactoryPreferences";
        /// <summary>
        /// A public static delegate field rather than an event, so any code can assign or invoke
        /// it; FireFactoryPreferencesUpdated passes the database as sender and null event args,
        /// which handlers must accept.
        /// </summary>
        public static EventHandler FactoryPreferencesUpdated;

        /// <summary>
        /// Database this instance belongs to, and the one Save writes into. Being private it is not
        /// part of the XML, so Load, GetDefaults and Clone set it by hand after deserializing.
        /// </summary>
        [NonSerialized]
        private Acdbmgd.Database m_db;

        /// <summary>
        /// Returns the stored preferences for the database, or the embedded defaults of T when Load
        /// finds no text or the loaded object's IsValid is false; for example, MeterPreferences
        /// stored with both ShowPowerConsumption and ShowUtilizationThreshold off comes back as the
        /// defaults.
        /// </summary>
        public static T CreateInstance<T>(Acdbmgd.Database database)
            where T : FactoryPreferences
        {
            T pref = null;
            try
            {
                pref = Load<T>(database);
            }
            finally
            {
                // Sitting in finally, this fallback also runs when Load throws; the exception
                // itself still leaves the method once this block completes.
                if (pref == null || !pref.IsValid)
                {
                    pref = GetDefaults<T>(database);
                }
            }
            return pref;
        }

        public static void FireFactoryPreferencesUpdated(Acdbmgd.Database database)
        {
            if (FactoryPreferencesUpdated != null)
            {
                FactoryPreferencesUpdated(database, null);
            }
        }

        /// <summary>
        /// Looks up OperationPreferences in the database that owns the given operation id.
        /// </summary>
        public static OperationPreferences CreateInstance(ObjectId<Autodesk.Factory.AutoCAD.Models.Operation> operationId)
        {
            return CreateInstance<OperationPreferences>(operationId.Database);
        }

        /// <summary>
        /// Writes the whole object as one XML string, replacing what was stored under this type's
        /// Xrecord key; m_db must be set, as it is for instances from Load, GetDefaults and Clone.
        /// </summary>
        public void Save()
        {
            var serializedString = SerializeToString();

            var primaryDic = Common.Dwg.DatabaseUtilities.GetSubDictionaryInDictionary(this.m_db.NamedObjectsDictionaryId,
                                                                            FactoryPreferenceDictionaryName,
                                                                            true);

            var preferenceSubDictionaryId = Common.Dwg.DatabaseUtilities.GetSubDictionaryInDictionary(primaryDic,
                                                                                SubdictionaryName,
                                                                                true);
            var xrecordId = UpdateXrecordForString(preferenceSubDictionaryId, serializedString);
        }

        #region ICloneable Members
        /// <summary>
        /// Deep copy made by serializing to XML and reading it back with the runtime type's
        /// serializer, so subclass members and nested list entries become new objects rather than
        /// shared references.
        /// </summary>
        public object Clone()
        {
            FactoryPreferences cloned;
            using (var reader = XmlReader.Create(new StringReader(SerializeToString())))
            {
                var xmlSerializer = new XmlSerializer(GetType());
                cloned = (FactoryPreferences)xmlSerializer.Deserialize(reader);
            }

            // m_db is not in the XML, so without this the copy would have no database to Save
            // into.
            cloned.m_db = this.m_db;
            return cloned;
        }
        #endregion

        #region Private
        /// <summary>
        /// This can be overriden to return false if in a subclass and whatever
        /// new members can determine an invalid state.
        /// </summary>
        protected virtual bool IsValid { get { return true; } }

        /// <summary>
        /// Uses GetType(), so an instance reads the attribute of its most-derived class rather than
        /// of FactoryPreferences.
        /// </summary>
        private string SubdictionaryName
        {
            get { return GetSubdictionaryName(this.GetType()); }
        }

        private string XRecordName
        {
            get { return GetXRecordName(this.GetType()); }
        }

        private string DefaultsResourceName
        {
            get { return GetDefaultsResourceName(this.GetType()); }
        }

        /// <summary>
        /// The generic helpers serve the static paths Load, HasPreferences and GetDefaults, where
        /// no instance exists yet to call GetType() on.
        /// </summary>
        private static string GetSubdictionaryName<T>()
        {
            return GetSubdictionaryName(typeof(T));
        }

        private static string GetSubdictionaryName(Type objectType)
        {
            return GetFactoryPreferencesAttribute(objectType).SubdictionaryName;
        }

        private static string GetXRecordName<T>()
        {
            return GetXRecordName(typeof(T));
        }

        private static string GetXRecordName(Type objectType)
        {
            return GetFactoryPreferencesAttribute(objectType).XRecordName;
        }

        private static string GetDefaultsResourceName<T>()
        {
            return GetDefaultsResourceName(typeof(T));
        }

        private static string GetDefaultsResourceName(Type objectType)
        {
            return GetFactoryPreferencesAttribute(objectType).DefaultsResourceName;
        }

        private static FactoryPreferencesAttribute GetFactoryPreferencesAttribute<T>()
        {
            return GetFactoryPreferencesAttribute(typeof(T));
        }

        private static FactoryPreferencesAttribute GetFactoryPreferencesAttribute(Type objectType)
        {
            // Inherit is true, so a subclass without its own attribute picks up its base class's
            // names; with no attribute anywhere, First throws InvalidOperationException.
            return objectType.GetCustomAttributes(typeof(FactoryPreferencesAttribute), true)
                .Cast<FactoryPreferencesAttribute>().First();
        }

        /// <summary>
        /// Returns null when the Xrecord is absent, holds no data, or holds anything other than
        /// text entries; otherwise it deserializes the text as T and attaches the database.
        /// </summary>
        private static T Load<T>(Acdbmgd.Database database)
            where T : FactoryPreferences
        {
            var primaryDicId = Common.Dwg.DatabaseUtilities.GetSubDictionaryInDictionary(database.NamedObjectsDictionaryId,
                                                                            FactoryPreferenceDictionaryName,
                                                                            true);

            var preferenceSubDictionaryId = Common.Dwg.DatabaseUtilities.GetSubDictionaryInDictionary(primaryDicId,
                                                                                GetSubdictionaryName<T>(),
                                                                                true);
            var xmlstring = GetStringFromXrecord(preferenceSubDictionaryId, GetXRecordName<T>());
            if (!string.IsNullOrEmpty(xmlstring))
            {
                var pref = (T)DeserializeFromString<T>(xmlstring);
                pref.m_db = database;
                return pref;
            }
            return null;
        }

        /// <summary>
        /// With no assembly passed, GetExecutingAssembly is the assembly containing this class, so
        /// types embedded elsewhere must pass their own. The name is scoped by T's namespace:
        /// MeterPreferences with "MeterDefaultPreferences.xml" looks up
        /// "Autodesk.Factory.Models.RealDWG.Core.MeterDefaultPreferences.xml". A name that does not
        /// match gives a null stream.
        /// </summary>
        public static T GetDefaults<T>(Acdbmgd.Database database, string defaultResourceName, Assembly executingAssembly = null)
            where T : FactoryPreferences
        {
            System.Reflection.Assembly assembly = executingAssembly == null ?
                System.Reflection.Assembly.GetExecutingAssembly() : executingAssembly;

            T preferences;
            using (Stream stream = assembly.GetManifestResourceStream(typeof(T), defaultResourceName))
            {
                XmlSerializer ser =
                    new XmlSerializer(typeof(T));
                preferences = (T)ser.Deserialize(stream);
            }
            preferences.m_db = database;
            return preferences;
        }

        /// <summary>
        /// Same as the overload above, with the resource name taken from T's
        /// FactoryPreferencesAttribute.
        /// </summary>
        public static T GetDefaults<T>(Acdbmgd.Database database, Assembly executingAssembly = null)
            where T : FactoryPreferences
        {
            return GetDefaults<T>(database, GetDefaultsResourceName<T>(), executingAssembly);
        }

        /// <summary>
        /// Serializes with the runtime type so subclass properties are written. The XmlWriter is
        /// disposed before ToString so its buffered output reaches the StringWriter; because the
        /// target is a StringWriter, the XML declaration names UTF-16.
        /// </summary>
        internal string SerializeToString()
        {
            StringWriter writer = new StringWriter(CultureInfo.InvariantCulture);
            using (XmlWriter xmlwriter = XmlWriter.Create(writer))
            {
                XmlSerializer ser =
                    new XmlSerializer(GetType());
                ser.Serialize(xmlwriter, this);
            }
            return writer.ToString();
        }

        /// <summary>
        /// Uses typeof(T), so the XML root element must match T; text saved by a different
        /// preferences type fails to deserialize here.
        /// </summary>
        internal static FactoryPreferences DeserializeFromString<T>(string xmlstring)
            where T : FactoryPreferences
        {
            StringReader readString = new StringReader(xmlstring);
            using (XmlReader reader = XmlReader.Create(readString))
            {
                XmlSerializer ser = new XmlSerializer(typeof(T));
                return (FactoryPreferences)ser.Deserialize(reader);
            }
        }

        /// <summary>
        /// Repeats Load's lookup but only checks for non-empty text; it neither deserializes nor
        /// consults IsValid, so it can return true where CreateInstance would still fall back to
        /// defaults.
        /// </summary>
        public static bool HasPreferences<T>(Acdbmgd.Database database)
            where T : FactoryPreferences
        {
            var primaryDicId = Common.Dwg.DatabaseUtilities.GetSubDictionaryInDictionary(database.NamedObjectsDictionaryId,
                                                                            FactoryPreferenceDictionaryName,
                                                                            true);

            var preferenceSubDictionaryId = Common.Dwg.DatabaseUtilities.GetSubDictionaryInDictionary(primaryDicId,
                                                                                GetSubdictionaryName<T>(),
                                                                                true);
            var xmlstring = GetStringFromXrecord(preferenceSubDictionaryId, GetXRecordName<T>());
            return (!string.IsNullOrEmpty(xmlstring));
        }

        private Acdbmgd.ObjectId UpdateXrecordForString(Acdbmgd.ObjectId parentDictionaryId, string stringToUpdate)
        {
            // The string may be stored as several records, as the result buffer record length is limited.
            using (var transaction = parentDictionaryId.Database.TransactionManager.StartTransaction())
            {
                // Opened for read first and upgraded only when a new Xrecord has to be added.
                var dictionary = (Acdbmgd.DBDictionary)transaction.GetObject(parentDictionaryId, Acdbmgd.OpenMode.ForRead);
                Acdbmgd.Xrecord recordToUpdateWith = null;
                // If it already contains our record
                if (dictionary.Contains(XRecordName))
                    recordToUpdateWith = (Acdbmgd.Xrecord)transaction.GetObject(dictionary.GetAt(XRecordName), Acdbmgd.OpenMode.ForWrite);

                try
                {
                    // First save for this type: create the Xrecord, register it under XRecordName
                    // and hand it to the transaction.
                    if (recordToUpdateWith == null)
                    {
                        recordToUpdateWith = new Acdbmgd.Xrecord();
                        // Need to open write, we opened this read to avoid doing this check in every transaction
                        dictionary.UpgradeOpen();
                        dictionary.SetAt(XRecordName, recordToUpdateWith);
                        transaction.AddNewlyCreatedDBObject(recordToUpdateWith, true);
                    }
                    // Assigning Data replaces every earlier entry of the Xrecord with the contents
                    // of this buffer.
                    using (var rbuffer = new Acdbmgd.ResultBuffer())
                    {
                        rbuffer.AddDxfString(stringToUpdate);
                        recordToUpdateWith.Data = rbuffer;

                        // The commit happens before ObjectId is read and before the buffer is
                        // disposed.
                        transaction.Commit();
                    }
                    var returnedId = recordToUpdateWith.ObjectId;
                    // Cleared so the finally block leaves the committed record alone; the record
                    // is disposed there only if an exception skipped this line.
                    recordToUpdateWith = null;
                    return returnedId;
                }
                finally
                {
                    if (recordToUpdateWith != null)
                        recordToUpdateWith.Dispose();
                }
            }
        }

        private static string GetStringFromXrecord(Acdbmgd.ObjectId parentDictionaryId,
                                           string xrecordName)
        {
            // Nothing is written here, so the transaction is never committed and disposing it
            // simply ends it.
            using (var transaction = parentDictionaryId.Database.TransactionManager.StartTransaction())
            {
                var dictionary = (Acdbmgd.DBDictionary)transaction.GetObject(parentDictionaryId, Acdbmgd.OpenMode.ForRead);
                Acdbmgd.Xrecord recordToReadFrom = null;
                // If it already contains our record
                if (dictionary.Contains(xrecordName))
                    recordToReadFrom = (Acdbmgd.Xrecord)transaction.GetObject(
                        dictionary.GetAt(xrecordName), Acdbmgd.OpenMode.ForRead);
                else
                    return null;

                var resbuff = recordToReadFrom.Data;
                if (resbuff != null)
                {
                    // Entries are joined in order and each must be a Text entry; the first
                    // non-text entry makes the whole result null. For entries "<a" and "b/>", the
                    // result is "<ab/>".
                    var strArray = resbuff.AsArray();
                    if ((strArray.IsEmpty()) || (strArray[0].TypeCode != (Int16)Acdbmgd.DxfCode.Text))
                        return null;
                    string retString = strArray[0].Value.ToString();
                    for (int index = 1; index < strArray.Length; index++)
                    {
                        if (strArray[index].TypeCode != (Int16)Acdbmgd.DxfCode.Text)
                            return null;

                        retString += strArray[index].Value.ToString();
                    }
                    return retString;
                }
                return null;
            }
        }
        #endregion
    }
}
