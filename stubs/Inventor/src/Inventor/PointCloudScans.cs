// Stand-in for the Inventor API: the scans of a point cloud.
using System.Collections;

namespace Inventor
{
    public interface PointCloudScans : IEnumerable
    {
        int Count { get; }
    }
}
