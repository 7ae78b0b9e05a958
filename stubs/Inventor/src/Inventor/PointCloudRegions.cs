// Stand-in for the Inventor API: the regions of a point cloud.
using System.Collections;

namespace Inventor
{
    public interface PointCloudRegions : IEnumerable
    {
        int Count { get; }
    }
}
