// Stand-in for the Inventor API: a read-only list of host objects (1-based, as the host's collections are).
using System.Collections;
using System.Collections.Generic;

namespace Inventor
{
    internal class ObjectsEnumeratorObject : ObjectsEnumerator
    {
        private readonly List<object> m_items = new List<object>();

        public int Count => m_items.Count;
        public object this[int Index] => m_items[Index - 1];
        internal void Add(object entity) => m_items.Add(entity);
        public IEnumerator GetEnumerator() => m_items.GetEnumerator();
    }
}
