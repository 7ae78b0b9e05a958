// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
using System;
using System.Collections.Generic;
namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>
    /// Commit keeps the changes (handing the undo records to the enclosing transaction); Abort,
    /// or Dispose without Commit, puts every object opened for write back as it was and removes
    /// the objects added meanwhile.
    /// </summary>
    public class Transaction : IDisposable
    {
        private readonly TransactionManager m_manager;
        private readonly List<KeyValuePair<DBObject, object>> m_changed = new List<KeyValuePair<DBObject, object>>();
        private readonly HashSet<DBObject> m_recorded = new HashSet<DBObject>();
        private readonly List<DBObject> m_added = new List<DBObject>();
        private bool m_ended;
        internal protected Transaction(TransactionManager manager) { m_manager = manager; }
        public TransactionManager TransactionManager => m_manager;
        public DBObject GetObject(ObjectId id, OpenMode mode) => id.GetObject(mode);
        public DBObject GetObject(ObjectId id, OpenMode mode, bool openErased) => id.GetObject(mode, openErased);
        public void AddNewlyCreatedDBObject(DBObject obj, bool add)
        {
            if (!add && obj.Database != null) { m_added.Remove(obj); obj.Database.Remove(obj); }
        }
        internal void RecordChange(DBObject obj)
        {
            if (m_recorded.Add(obj)) m_changed.Add(new KeyValuePair<DBObject, object>(obj, ObjectState.Capture(obj)));
        }
        internal void RecordAdded(DBObject obj) => m_added.Add(obj);
        internal void MergeInto(Transaction parent)
        {
            if (parent == null) return;
            foreach (var c in m_changed)
                if (parent.m_recorded.Add(c.Key)) parent.m_changed.Add(c);
            parent.m_added.AddRange(m_added);
        }
        internal void Undo()
        {
            for (int i = m_changed.Count - 1; i >= 0; i--) ObjectState.Restore(m_changed[i].Key, m_changed[i].Value);
            for (int i = m_added.Count - 1; i >= 0; i--) m_added[i].Database?.Remove(m_added[i]);
        }
        public void Commit() { if (!m_ended) { m_ended = true; m_manager.End(this, true); } }
        public void Abort() { if (!m_ended) { m_ended = true; m_manager.End(this, false); } }
        public void Dispose() => Abort();
    }
}
