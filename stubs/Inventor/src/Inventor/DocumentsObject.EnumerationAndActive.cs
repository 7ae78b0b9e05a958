// Stand-in for the Inventor API: listing the open documents; the active one is the last opened.
using System.Collections;

namespace Inventor
{
    internal partial class DocumentsObject
    {
        public int Count => m_open.Count;
        public IEnumerator GetEnumerator() => m_open.ToArray().GetEnumerator();
        internal _Document Active => m_open.Count == 0 ? null : m_open[m_open.Count - 1];
    }
}
