// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
using System;
using Autodesk.AutoCAD.Runtime;
namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>Identifies an object of one database by its handle.</summary>
    [Serializable]
    public struct ObjectId : IEquatable<ObjectId>
    {
        private readonly Database m_database;
        private readonly long m_handle;
        internal ObjectId(Database database, long handle) { m_database = database; m_handle = handle; }
        public static ObjectId Null => new ObjectId();
        public bool IsNull => m_database == null;
        public Database Database => m_database;
        public Handle Handle => new Handle(m_handle);
        internal DBObject Object => m_database?.Find(m_handle);
        public bool IsValid => Object != null;
        public bool IsErased => Object == null || Object.IsErased;
        public bool IsEffectivelyErased
        {
            get
            {
                var o = Object;
                if (o == null || o.IsErased) return true;
                return !o.OwnerId.IsNull && o.OwnerId.IsEffectivelyErased;
            }
        }
        public RXClass ObjectClass => Object == null ? null : RXClass.GetClass(Object.GetType());
        public DBObject GetObject(OpenMode mode) => GetObject(mode, false);
        /// <summary>
        /// Works with no transaction open and hands back the object itself, calling UpgradeOpen for
        /// write, whereas AutoCAD's ObjectId.GetObject goes through the top transaction and throws
        /// when none is active.
        /// </summary>
        public DBObject GetObject(OpenMode mode, bool openErased)
        {
            var o = Object;
            if (o == null) throw new Autodesk.AutoCAD.Runtime.Exception(ErrorStatus.NullObjectId);
            if (o.IsErased && !openErased) throw new Autodesk.AutoCAD.Runtime.Exception(ErrorStatus.WasErased);
            if (mode == OpenMode.ForWrite) o.UpgradeOpen();
            return o;
        }
        public bool Equals(ObjectId other) => m_database == other.m_database && m_handle == other.m_handle;
        public override bool Equals(object o) => o is ObjectId id && Equals(id);
        public override int GetHashCode() => m_handle.GetHashCode();
        public static bool operator ==(ObjectId a, ObjectId b) => a.Equals(b);
        public static bool operator !=(ObjectId a, ObjectId b) => !a.Equals(b);
        public override string ToString() => "(" + m_handle + ")";
    }
}
