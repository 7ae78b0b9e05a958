// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
using System.Collections.Generic;
namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>Nested transactions of one database; the innermost open one records changes.</summary>
    public partial class TransactionManager
    {
        private readonly Database m_database;
        private readonly Stack<Transaction> m_open = new Stack<Transaction>();
        internal TransactionManager(Database database) { m_database = database; }
        public Transaction TopTransaction => m_open.Count == 0 ? null : m_open.Peek();
        public int NumberOfActiveTransactions => m_open.Count;
        public Transaction StartTransaction()
        {
            var t = new Transaction(this);
            m_open.Push(t);
            return t;
        }
        public OpenCloseTransaction StartOpenCloseTransaction()
        {
            var t = new OpenCloseTransaction(this);
            // Pushed on the nested stack here, so it counts as active and becomes TopTransaction;
            // in AutoCAD an open-close transaction stays outside that stack.
            m_open.Push(t);
            return t;
        }
        public DBObject GetObject(ObjectId id, OpenMode mode) => id.GetObject(mode);
        internal void RecordChange(DBObject obj) => TopTransaction?.RecordChange(obj);
        internal void RecordAdded(DBObject obj) => TopTransaction?.RecordAdded(obj);
        internal void End(Transaction t, bool commit)
        {
            if (m_open.Count == 0 || m_open.Peek() != t)
                throw new Autodesk.AutoCAD.Runtime.Exception(Autodesk.AutoCAD.Runtime.ErrorStatus.NotTopTransaction);
            m_open.Pop();
            if (commit) t.MergeInto(TopTransaction);
            else t.Undo();
        }
    }
}
