// The product's own host application contract (missing from the sources), from its callers (parts 008, 002).
using System;

namespace Autodesk.Factory.FactoryHost
{
    public partial interface IHostApplicationUtility
    {
        /// <summary>Whether the host can show asset properties in the CAD view (the palettes offer it then).</summary>
        bool DisplayInCADSupported { get; }

        /// <summary>Locks the active document for the named change until disposed.</summary>
        IDisposable LockActiveDocument(string reason);
    }
}
