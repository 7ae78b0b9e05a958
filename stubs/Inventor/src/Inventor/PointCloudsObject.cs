// Stand-in for the Inventor API: a definition's point clouds (attached with Add, part 003).
using System.Collections;
using System.Collections.Generic;

namespace Inventor
{
    internal partial class PointCloudsObject : PointClouds
    {
        internal readonly List<PointCloud> Items = new List<PointCloud>();
        public int Count => Items.Count;
        public IEnumerator GetEnumerator() => Items.ToArray().GetEnumerator();
    }
}
