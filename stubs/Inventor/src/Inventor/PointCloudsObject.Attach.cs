// Stand-in for the Inventor API: attaching a point cloud file (the stand-in reads no scan data: no regions or scans).
namespace Inventor
{
    internal partial class PointCloudsObject
    {
        public PointCloud Add(string FullFileName, Matrix Transform, double Scale, object Options)
        {
            var pc = new PointCloudItem(this, FullFileName) { Transform = Transform, Scale = Scale };
            Items.Add(pc);
            return pc;
        }
    }
}
