// Stand-in for the Inventor API: the in-memory list behind the stand-in's collections (1-based
// index, or look-up by name as the API's Item(Index) does).
using System;
using System.Collections;
using System.Collections.Generic;

namespace Inventor
{
    internal class NamedItems<T> : IEnumerable where T : class
    {
        private readonly Func<T, string> m_nameOf;
        internal readonly List<T> Items = new List<T>();

        internal NamedItems(Func<T, string> nameOf) { m_nameOf = nameOf; }

        public int Count => Items.Count;

        internal T Find(string name) => Items.Find(i => m_nameOf(i) == name);

        internal T Get(object index)
        {
            if (index is string name)
                return Find(name) ?? throw new ArgumentException("No item named " + name);
            int i = Convert.ToInt32(index);
            if (i < 1 || i > Items.Count)
                throw new ArgumentException("Index out of range: " + i);
            return Items[i - 1];
        }

        public IEnumerator GetEnumerator() => Items.ToArray().GetEnumerator();
    }
}
