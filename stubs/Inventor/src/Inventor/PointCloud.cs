// Stand-in for the Inventor API: a point cloud.

namespace Inventor
{
    public interface PointCloud
    {
        string Name { get; }
        AttributeSets AttributeSets { get; }
    }
}
