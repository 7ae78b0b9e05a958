// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
using System;
using System.Collections;
using System.Collections.Generic;
namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>Records by name (case-insensitive); enumerates the record ids.</summary>
    [Serializable]
    public abstract class SymbolTable : DBObject, IEnumerable<ObjectId>
    {
        private Dictionary<string, ObjectId> m_records = new Dictionary<string, ObjectId>(StringComparer.OrdinalIgnoreCase);
        private List<ObjectId> m_order = new List<ObjectId>();
        public ObjectId this[string key]
        {
            get
            {
                if (!m_records.TryGetValue(key, out var id) || id.IsErased) throw new Autodesk.AutoCAD.Runtime.Exception(Autodesk.AutoCAD.Runtime.ErrorStatus.KeyNotFound);
                return id;
            }
        }
        public bool Has(string key) => m_records.TryGetValue(key, out var id) && !id.IsErased;
        public ObjectId Add(SymbolTableRecord value)
        {
            if (Database == null) throw new Autodesk.AutoCAD.Runtime.Exception(Autodesk.AutoCAD.Runtime.ErrorStatus.NotInDatabase);
            if (string.IsNullOrEmpty(value.Name) || Has(value.Name))
                throw new Autodesk.AutoCAD.Runtime.Exception(Autodesk.AutoCAD.Runtime.ErrorStatus.DuplicateRecordName);
            UpgradeOpen();
            var id = value.Database == null ? Database.AddDBObject(value) : value.ObjectId;
            value.OwnerId = ObjectId;
            // Stored under the name given at Add, so a later rename leaves the record under its
            // old key, unlike AutoCAD, where lookup follows the new name.
            m_records[value.Name] = id;
            m_order.Add(id);
            return id;
        }
        public IEnumerator<ObjectId> GetEnumerator() => m_order.FindAll(id => !id.IsErased).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
