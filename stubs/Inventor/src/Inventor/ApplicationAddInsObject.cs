// Stand-in for the Inventor API: the server's add-ins; the stand-in server loads only the NWC
// exporter stand-in.
using System;
using System.Collections.Generic;

namespace Inventor
{
    internal partial class ApplicationAddInsObject : ApplicationAddIns
    {
        private readonly List<ApplicationAddIn> m_addIns = new List<ApplicationAddIn> { new NwcTranslatorAddIn() };

        public ApplicationAddIn get_ItemById(string ClientId)
        {
            var addIn = m_addIns.Find(a => string.Equals(a.ClientId, ClientId, StringComparison.OrdinalIgnoreCase));
            if (addIn == null)
                throw new ArgumentException("No add-in with id " + ClientId + " is loaded in the Inventor server stand-in.");
            return addIn;
        }
    }
}
