// Stand-in for the Inventor API: a scan of a point cloud.
namespace Inventor
{
    public interface PointCloudScan
    {
        string InternalName { get; }
        bool Visible { get; set; }
    }
}
