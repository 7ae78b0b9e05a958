// Stand-in for the Inventor API: point cloud members.
namespace Inventor
{
    public partial interface PointCloud
    {
        string SourceFullFileName { get; }
        bool Visible { get; set; }
        double Scale { get; set; }
        double UnitsFactor { get; }
        int Density { get; set; }
        Matrix Transform { get; set; }
        PointCloudRegions Regions { get; }
        PointCloudScans Scans { get; }
        void Delete(bool RetainDependents);
    }
}
