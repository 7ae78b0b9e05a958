// Stand-in for the Inventor API: a document's selection (the host program selects through Select; 1-based).
using System.Collections;
using System.Collections.Generic;

namespace Inventor
{
    internal class SelectSetObject : SelectSet
    {
        private readonly List<object> m_items = new List<object>();

        public int Count => m_items.Count;
        public object this[int Index] => m_items[Index - 1];
        public void Select(object Entity) { if (!m_items.Contains(Entity)) m_items.Add(Entity); }
        public void Clear() => m_items.Clear();
        public IEnumerator GetEnumerator() => m_items.ToArray().GetEnumerator();
    }
}
