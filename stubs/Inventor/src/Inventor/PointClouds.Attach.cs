// Stand-in for the Inventor API: attaching point clouds (part 003).
namespace Inventor
{
    public partial interface PointClouds
    {
        PointCloud Add(string FullFileName, Matrix Transform, double Scale, object Options);
    }
}
