// Stand-in for the Inventor API: an ordered name/value list (1-based index, or look-up by name).
using System;
using System.Collections.Generic;

namespace Inventor
{
    internal partial class NameValueMapObject
    {
        private readonly List<KeyValuePair<string, object>> m_pairs = new List<KeyValuePair<string, object>>();

        public int Count => m_pairs.Count;

        public void Add(string Name, object Value)
        {
            if (m_pairs.Exists(p => p.Key == Name))
                throw new ArgumentException("Name already in the map: " + Name);
            m_pairs.Add(new KeyValuePair<string, object>(Name, Value));
        }

        public string get_Name(int Index) => m_pairs[Index - 1].Key;

        public object get_Value(object Index)
        {
            if (Index is string name)
                return m_pairs.Find(p => p.Key == name).Value;
            return m_pairs[Convert.ToInt32(Index) - 1].Value;
        }
    }
}
