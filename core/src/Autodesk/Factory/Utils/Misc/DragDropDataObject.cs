// The product's own OLE data object (missing from the sources): holds the formats set on it (for
// example an IStream in a registered clipboard format) for a drag-and-drop.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Autodesk.Factory.Utils.Misc
{
    public class DragDropDataObject : IDataObject
    {
        /// <summary>
        /// Holds format and medium pairs in the order they were set; each clipboard format appears
        /// at most once, because SetData drops an earlier entry of the same format before adding.
        /// </summary>
        private readonly List<KeyValuePair<FORMATETC, STGMEDIUM>> m_data = new List<KeyValuePair<FORMATETC, STGMEDIUM>>();

        public void SetData(ref FORMATETC formatIn, ref STGMEDIUM medium, bool release)
        {
            // Copied to a local because a ref parameter cannot be captured by the lambda below.
            var format = formatIn;
            m_data.RemoveAll(p => p.Key.cfFormat == format.cfFormat);
            m_data.Add(new KeyValuePair<FORMATETC, STGMEDIUM>(formatIn, medium));
        }

        public void GetData(ref FORMATETC format, out STGMEDIUM medium)
        {
            var f = format;
            // A match needs the same clipboard format and at least one shared storage-medium bit;
            // for example, a held IStream entry answers a request whose tymed allows HGLOBAL or
            // ISTREAM.
            int i = m_data.FindIndex(p => p.Key.cfFormat == f.cfFormat && (p.Key.tymed & f.tymed) != 0);
            // An unheld format surfaces to the COM caller as this HRESULT.
            if (i < 0)
                throw new COMException("Format not held", unchecked((int)0x80040064));
            medium = m_data[i].Value;
        }

        public int QueryGetData(ref FORMATETC format)
        {
            var f = format;
            // Only the clipboard format is compared here; the medium type is checked only in
            // GetData.
            return m_data.Exists(p => p.Key.cfFormat == f.cfFormat) ? 0 : unchecked((int)0x80040064);
        }

        public void GetDataHere(ref FORMATETC format, ref STGMEDIUM medium) => throw new NotSupportedException();
        /// <summary>
        /// Hands back the requested format unchanged, with a success code.
        /// </summary>
        public int GetCanonicalFormatEtc(ref FORMATETC formatIn, out FORMATETC formatOut) { formatOut = formatIn; return unchecked((int)0x00040130); }
        public IEnumFORMATETC EnumFormatEtc(DATADIR direction) => throw new NotSupportedException();
        /// <summary>
        /// No advise connections are kept, so the connection id is 0.
        /// </summary>
        public int DAdvise(ref FORMATETC pFormatetc, ADVF advf, IAdviseSink adviseSink, out int connection) { connection = 0; return unchecked((int)0x80040003); }
        public void DUnadvise(int connection) => throw new NotSupportedException();
        public int EnumDAdvise(out IEnumSTATDATA enumAdvise) { enumAdvise = null; return unchecked((int)0x80040003); }
    }
}
