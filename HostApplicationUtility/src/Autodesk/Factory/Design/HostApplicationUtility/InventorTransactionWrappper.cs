using Microsoft.Win32;
using System;

namespace Autodesk.Factory.Design.HostApplicationUtility
{
    /// <summary>
    /// Transaction wrapping logic.
    /// </summary>
    internal partial class InventorTransactionWrappper:Autodesk.Factory.Core.Data.Interfaces.ITransactionWrapper
    {
        private unsafe Transaction* m_pTransaction;
        private bool m_isCommit;

        public virtual unsafe void Commit()
        {
            // Commit only records intent; with a null pointer or an already ended transaction the
            // flag is left unchanged.
            if (m_pTransaction != null && !GlobalFunction.IsTransactionEnded(m_pTransaction))
            {
                m_isCommit = true;              
            }
        }
        
        protected virtual void Dispose(bool disposing)
        {
            // tkl runs only on an explicit Dispose, not with false.
            if (disposing)
            {
                tkl();
            }
        }

        // This code added to correctly implement the disposable pattern.
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
