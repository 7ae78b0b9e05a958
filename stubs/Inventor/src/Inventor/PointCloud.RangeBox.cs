// Stand-in for the Inventor API: point cloud members that part 008 uses.
namespace Inventor
{
    public partial interface PointCloud
    {
        Box RangeBox { get; }
    }
}
