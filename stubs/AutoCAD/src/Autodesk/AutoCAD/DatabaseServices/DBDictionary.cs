// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
using System;
using System.Collections;
using System.Collections.Generic;
namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>Named entries pointing at objects it owns.</summary>
    [Serializable]
    public class DBDictionary : DBObject, IEnumerable<KeyValuePair<string, ObjectId>>
    {
        private Dictionary<string, ObjectId> m_entries = new Dictionary<string, ObjectId>(StringComparer.OrdinalIgnoreCase);
        public int Count => m_entries.Count;
        public bool Contains(string key) => m_entries.TryGetValue(key, out var id) && !id.IsErased;
        public bool Contains(ObjectId id) => m_entries.ContainsValue(id);
        public ObjectId GetAt(string key)
        {
            if (!m_entries.TryGetValue(key, out var id) || id.IsErased)
                throw new Autodesk.AutoCAD.Runtime.Exception(Autodesk.AutoCAD.Runtime.ErrorStatus.KeyNotFound);
            return id;
        }
        /// <summary>Adds the object to the database when it is new, and replaces any entry of that name.</summary>
        public ObjectId SetAt(string key, DBObject value)
        {
            if (Database == null) throw new Autodesk.AutoCAD.Runtime.Exception(Autodesk.AutoCAD.Runtime.ErrorStatus.NotInDatabase);
            UpgradeOpen();
            var id = value.Database == null ? Database.AddDBObject(value) : value.ObjectId;
            value.OwnerId = ObjectId;
            m_entries[key] = id;
            return id;
        }
        public void Remove(string key) { UpgradeOpen(); m_entries.Remove(key); }
        public IEnumerator<KeyValuePair<string, ObjectId>> GetEnumerator() => m_entries.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
