// Stand-in for the Inventor API: a list of work surfaces.
using System.Collections;
using System.Collections.Generic;
namespace Inventor
{
    internal class WorkSurfacesObject : WorkSurfaces
    {
        internal readonly List<WorkSurfaceObject> Items = new List<WorkSurfaceObject>();
        public int Count => Items.Count;
        public IEnumerator GetEnumerator() => Items.GetEnumerator();
    }
}
