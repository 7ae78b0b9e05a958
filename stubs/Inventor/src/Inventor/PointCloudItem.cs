// Stand-in for the Inventor API: an attached point cloud held in memory.
using System.IO;

namespace Inventor
{
    internal class PointCloudItem : PointCloud
    {
        private readonly PointCloudsObject m_owner;
        private readonly MatrixObject m_transform = new MatrixObject();

        internal PointCloudItem(PointCloudsObject owner, string fullFileName)
        {
            m_owner = owner;
            SourceFullFileName = fullFileName;
            Name = Path.GetFileNameWithoutExtension(fullFileName);
        }

        public string Name { get; }
        public AttributeSets AttributeSets { get; } = new AttributeSetsObject();
        public string SourceFullFileName { get; }
        public bool Visible { get; set; } = true;
        public double Scale { get; set; } = 1.0;
        /// <summary>Scan files are in the document's database units here.</summary>
        public double UnitsFactor => 1.0;
        public int Density { get; set; } = 100;
        public PointCloudRegions Regions { get; } = new PointCloudPartsObject();
        public PointCloudScans Scans { get; } = new PointCloudPartsObject();

        public Matrix Transform
        {
            get { var m = new MatrixObject(); m.PutMatrixData(ref m_transform.Data); return m; }
            set { double[] d = new double[16]; value.GetMatrixData(ref d); m_transform.PutMatrixData(ref d); }
        }

        public void Delete(bool RetainDependents) => m_owner.Items.Remove(this);
    }
}
