// Stand-in for the Inventor API: the regions or scans of a point cloud (the stand-in reads none from the file).
using System.Collections;

namespace Inventor
{
    internal class PointCloudPartsObject : PointCloudRegions, PointCloudScans
    {
        public int Count => 0;
        public IEnumerator GetEnumerator() => new object[0].GetEnumerator();
    }
}
