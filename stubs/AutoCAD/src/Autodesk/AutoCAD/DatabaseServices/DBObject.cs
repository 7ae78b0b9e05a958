// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
using System;
namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>
    /// Base of every database-resident object. Opening for write inside a transaction records the
    /// object's state so that an aborted transaction puts it back.
    /// </summary>
    [Serializable]
    public abstract partial class DBObject : Autodesk.AutoCAD.GraphicsInterface.Drawable, IDisposable
    {
        internal Database m_database;
        internal long m_handle;
        private bool m_erased;
        private ObjectId m_ownerId;
        public ObjectId ObjectId => m_database == null ? ObjectId.Null : new ObjectId(m_database, m_handle);
        public override ObjectId Id => ObjectId;
        public Handle Handle => new Handle(m_handle);
        public Database Database => m_database;
        public ObjectId OwnerId { get => m_ownerId; internal set => m_ownerId = value; }
        public bool IsErased => m_erased;
        public virtual bool IsAProxy => false;
        public bool IsNewObject => m_database == null;
        public void Erase() => Erase(true);
        public void Erase(bool erasing)
        {
            UpgradeOpen();
            m_erased = erasing;
        }
        /// <summary>Marks the object as being changed: the innermost open transaction records its state.</summary>
        public void UpgradeOpen() => m_database?.TransactionManager.RecordChange(this);
        public void DowngradeOpen() { }
        public void Dispose() { }
    }
}
