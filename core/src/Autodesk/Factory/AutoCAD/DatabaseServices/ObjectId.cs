/*
 * Wraps a database ObjectId together with the type of object it refers to, so callers get a T back
 * without casting. Every member reads or forwards to the one wrapped id, and equality and hashing
 * use only that id. Use and UseForWrite each start a transaction from the id's own database, open
 * the object, run the callback and commit. If the callback throws, Commit is skipped and disposing
 * the transaction aborts it.
 */
using System;
using Autodesk.AutoCAD.Runtime;
using AcDb = Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Factory.AutoCAD.DatabaseServices
{
    /// <summary>
    /// A database id typed by the kind of object it points at. Use and UseForWrite open the object
    /// in a transaction of their own, run the function, and commit.
    /// </summary>
    [Serializable]
    public partial struct ObjectId<T> : IEquatable<ObjectId<T>> where T : AcDb.DBObject
    {
        private readonly AcDb.ObjectId m_id;
        public ObjectId(AcDb.ObjectId id) { m_id = id; }
        /// <summary>
        /// The default struct wraps the default id, which is null, so IsNull is true.
        /// </summary>
        public static ObjectId<T> Null => new ObjectId<T>();
        public AcDb.ObjectId Id => m_id;
        public bool IsNull => m_id.IsNull;
        public bool IsErased => m_id.IsErased;
        public bool IsValid => m_id.IsValid;
        public AcDb.Database Database => m_id.Database;
        public AcDb.Handle Handle => m_id.Handle;
        public RXClass ObjectClass => m_id.ObjectClass;
        /// <summary>
        /// The cast throws InvalidCastException when the object is not a T, instead of returning
        /// null.
        /// </summary>
        public T GetObject(AcDb.OpenMode mode) => (T)m_id.GetObject(mode);
        /// <summary>'w' opens for write, anything else for read.</summary>
        public T this[char mode] => GetObject(mode == 'w' ? AcDb.OpenMode.ForWrite : AcDb.OpenMode.ForRead);
        public R Use<R>(Func<T, R> function)
        {
            using (var transaction = Database.TransactionManager.StartTransaction())
            {
                var result = function(GetObject(AcDb.OpenMode.ForRead));
                transaction.Commit();
                return result;
            }
        }
        public void UseForWrite(Action<T> action)
        {
            using (var transaction = Database.TransactionManager.StartTransaction())
            {
                action(GetObject(AcDb.OpenMode.ForWrite));
                transaction.Commit();
            }
        }
        public R UseForWrite<R>(Func<T, R> function)
        {
            using (var transaction = Database.TransactionManager.StartTransaction())
            {
                var result = function(GetObject(AcDb.OpenMode.ForWrite));
                transaction.Commit();
                return result;
            }
        }
        /// <summary>
        /// Lets a typed id be passed wherever a plain id is expected.
        /// </summary>
        public static implicit operator AcDb.ObjectId(ObjectId<T> id) => id.m_id;
        public bool Equals(ObjectId<T> other) => m_id == other.m_id;
        /// <summary>
        /// Also equal to a plain ObjectId with the same value; both overloads hash the same id,
        /// which keeps GetHashCode consistent with that.
        /// </summary>
        public override bool Equals(object obj) => obj is ObjectId<T> other ? Equals(other) : obj is AcDb.ObjectId id && id == m_id;
        public override int GetHashCode() => m_id.GetHashCode();
        public static bool operator ==(ObjectId<T> a, ObjectId<T> b) => a.m_id == b.m_id;
        public static bool operator !=(ObjectId<T> a, ObjectId<T> b) => a.m_id != b.m_id;
        public override string ToString() => m_id.ToString();
    }
}
