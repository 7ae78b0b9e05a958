// Stand-in for the Inventor API: the origin planes of a definition: 1 YZ, 2 XZ, 3 XY.
using System.Collections;
using System.Collections.Generic;
namespace Inventor
{
    internal class WorkPlanesObject : WorkPlanes
    {
        private readonly List<WorkPlaneObject> m_planes = new List<WorkPlaneObject>
        {
            new WorkPlaneObject { Name = "YZ Plane" }, new WorkPlaneObject { Name = "XZ Plane" }, new WorkPlaneObject { Name = "XY Plane" }
        };
        public int Count => m_planes.Count;
        public WorkPlane this[object Index] => Index is int i ? m_planes[i - 1] : m_planes.Find(p => p.Name == (string)Index);
        public IEnumerator GetEnumerator() => m_planes.GetEnumerator();
    }
}
