// Stand-in for the Inventor API: the in-memory Inventor server (no Inventor server here). Its licence
// handshake always refuses.
using System;
using System.Runtime.InteropServices;

namespace Inventor
{
    public partial class InventorServerClass : InventorServer
    {
        private readonly DocumentsObject m_documents = new DocumentsObject();
        private readonly ApplicationAddInsObject m_addIns = new ApplicationAddInsObject();
        private readonly TransientObjectsObject m_transientObjects = new TransientObjectsObject();

        public virtual Documents Documents => m_documents;
        public virtual ApplicationAddIns ApplicationAddIns => m_addIns;
        public virtual TransientObjects TransientObjects => m_transientObjects;
        public virtual SoftwareVersion SoftwareVersion { get; } = new SoftwareVersionObject();

        public virtual string LicenseChallenge()
        {
            return Guid.NewGuid().ToString("N");
        }

        /// <summary>The stand-in grants no licence: every response is refused.</summary>
        public virtual void LicenseResponse(string Response)
        {
            throw new COMException("The Inventor server stand-in refuses every licence response.", unchecked((int)0x80070005));
        }
    }
}
