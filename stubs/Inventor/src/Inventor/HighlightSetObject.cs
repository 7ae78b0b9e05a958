// Stand-in for the Inventor API: a highlight set of a document (the stand-in has no screen; it keeps
// the objects it holds).
using System.Collections.Generic;

namespace Inventor
{
    internal class HighlightSetObject : HighlightSet
    {
        private readonly List<object> m_items = new List<object>();

        public Color Color { get; set; }
        public int Count => m_items.Count;
        public void AddItem(object Item) => m_items.Add(Item);
        public void Clear() => m_items.Clear();
    }
}
