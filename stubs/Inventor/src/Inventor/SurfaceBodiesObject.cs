// Stand-in for the Inventor API: a list of bodies.
using System.Collections;
using System.Collections.Generic;
namespace Inventor
{
    internal class SurfaceBodiesObject : SurfaceBodies
    {
        internal readonly List<SurfaceBodyObject> Items = new List<SurfaceBodyObject>();
        public int Count => Items.Count;
        public SurfaceBody this[object Index] => Items[(int)Index - 1];
        public IEnumerator GetEnumerator() => Items.GetEnumerator();
    }
}
