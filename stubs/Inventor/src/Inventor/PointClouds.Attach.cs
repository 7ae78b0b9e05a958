// Stand-in for the Inventor API: attaching point clouds.
namespace Inventor
{
    public partial interface PointClouds
    {
        PointCloud Add(string FullFileName, Matrix Transform, double Scale, object Options);
    }
}
