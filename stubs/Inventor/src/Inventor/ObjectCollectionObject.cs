// Stand-in for the Inventor API: a list of host objects (1-based, as the host's collections are).
using System.Collections;
using System.Collections.Generic;

namespace Inventor
{
    internal class ObjectCollectionObject : ObjectCollection
    {
        private readonly List<object> m_items = new List<object>();

        public int Count => m_items.Count;
        public object this[int Index] => m_items[Index - 1];
        public void Add(object Entity) => m_items.Add(Entity);
        public void Clear() => m_items.Clear();
        public IEnumerator GetEnumerator() => m_items.GetEnumerator();
    }
}
