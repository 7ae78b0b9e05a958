// Stand-in for the Inventor API: a list of 3D sketch entities (lines and points).
using System.Collections;
using System.Collections.Generic;
namespace Inventor
{
    internal class SketchEntities3DObject : SketchEntities3D
    {
        internal readonly List<object> Items = new List<object>();
        public int Count => Items.Count;
        public IEnumerator GetEnumerator() => Items.GetEnumerator();
    }
}
