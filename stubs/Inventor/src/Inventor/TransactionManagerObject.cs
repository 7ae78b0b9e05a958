// Stand-in for the Inventor API: transactions without undo (the server keeps no undo history); a
// transaction marks its document changed when it ends.
using System;

namespace Inventor
{
    internal class TransactionManagerObject : TransactionManager
    {
        public Transaction StartTransaction(Document Document, string DisplayName) => new TransactionObject(Document, DisplayName);

        private class TransactionObject : Transaction
        {
            private readonly Document m_document;
            private bool m_open = true;

            internal TransactionObject(Document document, string name) { m_document = document; DisplayName = name; }

            public string DisplayName { get; }

            public void End()
            {
                if (!m_open) throw new InvalidOperationException("The transaction has ended.");
                m_open = false;
                m_document.Dirty = true;
            }

            public void Abort() => m_open = false;
        }
    }
}
