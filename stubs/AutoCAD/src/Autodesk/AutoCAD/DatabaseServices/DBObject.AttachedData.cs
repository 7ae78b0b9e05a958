// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
using System;
using System.Collections.Generic;
namespace Autodesk.AutoCAD.DatabaseServices
{
    public abstract partial class DBObject
    {
        // Extended data, one group per registered application: the group starts with its 1001 name.
        private List<TypedValue> m_xdata = new List<TypedValue>();

        /// <summary>
        /// Reading gives every application's group. Setting replaces the groups of the applications
        /// the buffer names; a group with the name alone removes that application's data.
        /// </summary>
        public ResultBuffer XData
        {
            get => m_xdata.Count == 0 ? null : new ResultBuffer(m_xdata.ToArray());
            set
            {
                UpgradeOpen();
                if (value == null) return;
                var groups = Split(value.AsArray());
                var kept = new List<TypedValue>();
                foreach (var group in Split(m_xdata.ToArray()))
                    if (!groups.Exists(g => string.Equals((string)g[0].Value, (string)group[0].Value, StringComparison.OrdinalIgnoreCase)))
                        kept.AddRange(group);
                foreach (var group in groups)
                {
                    string name = (string)group[0].Value;
                    if (m_database != null && !m_database.HasRegApp(name))
                        throw new Autodesk.AutoCAD.Runtime.Exception(Autodesk.AutoCAD.Runtime.ErrorStatus.RegAppIdNotFound);
                    if (group.Count > 1) kept.AddRange(group);
                }
                m_xdata = kept;
            }
        }

        /// <summary>The application's group (its name first), or null when it has none.</summary>
        public ResultBuffer GetXDataForApplication(string applicationName)
        {
            foreach (var group in Split(m_xdata.ToArray()))
                if (string.Equals((string)group[0].Value, applicationName, StringComparison.OrdinalIgnoreCase))
                    return new ResultBuffer(group.ToArray());
            return null;
        }

        private static List<List<TypedValue>> Split(TypedValue[] values)
        {
            var groups = new List<List<TypedValue>>();
            foreach (var value in values)
            {
                if (value.TypeCode == (short)DxfCode.ExtendedDataRegAppName) groups.Add(new List<TypedValue>());
                else if (groups.Count == 0) throw new Autodesk.AutoCAD.Runtime.Exception(Autodesk.AutoCAD.Runtime.ErrorStatus.InvalidInput);
                groups[groups.Count - 1].Add(value);
            }
            return groups;
        }
    }
}
namespace Autodesk.AutoCAD.DatabaseServices
{
    public abstract partial class DBObject
    {
        private ObjectId m_extensionDictionary;
        /// <summary>The object's own dictionary, or a null id when it has none.</summary>
        public ObjectId ExtensionDictionary => m_extensionDictionary.IsErased ? ObjectId.Null : m_extensionDictionary;
        public void CreateExtensionDictionary()
        {
            if (!ExtensionDictionary.IsNull) return;
            UpgradeOpen();
            var dictionary = new DBDictionary();
            m_extensionDictionary = m_database.AddDBObject(dictionary);
            dictionary.OwnerId = ObjectId;
        }
        /// <summary>Drops the extension dictionary when it is empty.</summary>
        public void ReleaseExtensionDictionary()
        {
            if (ExtensionDictionary.IsNull || ((DBDictionary)m_extensionDictionary.GetObject(OpenMode.ForRead)).Count != 0) return;
            UpgradeOpen();
            m_extensionDictionary.GetObject(OpenMode.ForWrite).Erase();
            m_extensionDictionary = ObjectId.Null;
        }
        public bool IsWriteEnabled => true;
        public bool IsReadEnabled => true;
        /// <summary>Gives this object (already in a database) a copy of the other's extension dictionary, nested dictionaries and records included.</summary>
        internal void CopyExtensionDictionaryFrom(DBObject source)
        {
            if (source.ExtensionDictionary.IsNull) return;
            CreateExtensionDictionary();
            CopyEntries((DBDictionary)source.ExtensionDictionary.GetObject(OpenMode.ForRead), (DBDictionary)ExtensionDictionary.GetObject(OpenMode.ForWrite));
        }

        private static void CopyEntries(DBDictionary from, DBDictionary to)
        {
            foreach (var entry in from)
            {
                if (entry.Value.IsErased) continue;
                var item = entry.Value.GetObject(OpenMode.ForRead);
                if (item is DBDictionary nested)
                {
                    var copy = new DBDictionary();
                    to.SetAt(entry.Key, copy);
                    CopyEntries(nested, copy);
                }
                else to.SetAt(entry.Key, (DBObject)item.Clone());
            }
        }

        /// <summary>A copy that belongs to no database.</summary>
        public virtual object Clone()
        {
            var copy = (DBObject)ObjectState.Capture(this);
            copy.m_database = null;
            copy.m_handle = 0;
            copy.m_ownerId = ObjectId.Null;
            copy.m_extensionDictionary = ObjectId.Null;
            return copy;
        }
    }
}
