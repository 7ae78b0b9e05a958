// Stand-in for the Inventor API: a point cloud as seen through an occurrence.
namespace Inventor
{
    public interface PointCloudProxy : PointCloud
    {
        ComponentOccurrence ContainingOccurrence { get; }
    }
}
