// Stand-in for the Inventor API: an assembly's occurrences (the stand-in places none itself).
using System.Collections;
using System.Collections.Generic;

namespace Inventor
{
    internal partial class ComponentOccurrencesObject : ComponentOccurrences, ComponentOccurrencesEnumerator
    {
        internal readonly List<ComponentOccurrence> Items = new List<ComponentOccurrence>();
        public int Count => Items.Count;
        public ComponentOccurrence this[int Index] => Items[Index - 1];
        public IEnumerator GetEnumerator() => Items.ToArray().GetEnumerator();
    }
}
