// Stand-in for the Inventor API: point cloud members.
namespace Inventor
{
    public partial interface PointCloud
    {
        Box RangeBox { get; }
    }
}
