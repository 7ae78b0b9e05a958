// Stand-in for the Inventor API: listing the loaded add-ins.
using System.Collections;

namespace Inventor
{
    internal partial class ApplicationAddInsObject
    {
        public int Count => m_addIns.Count;
        public IEnumerator GetEnumerator() => m_addIns.ToArray().GetEnumerator();
    }
}
