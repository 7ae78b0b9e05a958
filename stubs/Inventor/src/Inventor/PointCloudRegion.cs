// Stand-in for the Inventor API: a region of a point cloud.
namespace Inventor
{
    public interface PointCloudRegion
    {
        string InternalName { get; }
        bool Visible { get; set; }
    }
}
