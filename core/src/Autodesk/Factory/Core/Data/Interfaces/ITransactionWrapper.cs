// The product's own host transaction contract (missing from the sources), from its implementer.
using System;

namespace Autodesk.Factory.Core.Data.Interfaces
{
    /// <summary>A host transaction: Commit marks it to be kept; Dispose ends it.</summary>
    public interface ITransactionWrapper : IDisposable
    {
        void Commit();
    }
}
