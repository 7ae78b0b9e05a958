// Stand-in for the Inventor API: a definition's point clouds (the stand-in holds none).
using System.Collections;

namespace Inventor
{
    internal class PointCloudsObject : PointClouds
    {
        public int Count => 0;
        public IEnumerator GetEnumerator() => new object[0].GetEnumerator();
    }
}
