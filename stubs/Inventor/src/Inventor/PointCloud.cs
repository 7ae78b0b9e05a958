// Stand-in for the Inventor API: a point cloud.

namespace Inventor
{
    public partial interface PointCloud
    {
        string Name { get; }
        AttributeSets AttributeSets { get; }
    }
}
