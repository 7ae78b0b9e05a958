// Stand-in for the Inventor API: a list of 3D sketches.
using System.Collections;
using System.Collections.Generic;
namespace Inventor
{
    internal class Sketches3DObject : Sketches3D
    {
        internal readonly List<Sketch3DObject> Items = new List<Sketch3DObject>();
        public int Count => Items.Count;
        public Sketch3D this[object Index] => Items[(int)Index - 1];
        public IEnumerator GetEnumerator() => Items.GetEnumerator();
    }
}
