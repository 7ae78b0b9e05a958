// Stand-in for the Inventor API: a point cloud of a definition seen in an occurrence: the cloud's members, placed by the occurrence.
namespace Inventor
{
    internal class PointCloudProxyObject : PointCloudProxy
    {
        private readonly PointCloud m_native;

        internal PointCloudProxyObject(ComponentOccurrence occurrence, PointCloud native)
        {
            ContainingOccurrence = occurrence;
            m_native = native;
        }

        public ComponentOccurrence ContainingOccurrence { get; }
        public string Name => m_native.Name;
        public AttributeSets AttributeSets => m_native.AttributeSets;
        public string SourceFullFileName => m_native.SourceFullFileName;
        public bool Visible { get => m_native.Visible; set => m_native.Visible = value; }
        public double Scale { get => m_native.Scale; set => m_native.Scale = value; }
        public double UnitsFactor => m_native.UnitsFactor;
        public int Density { get => m_native.Density; set => m_native.Density = value; }
        public PointCloudRegions Regions => m_native.Regions;
        public PointCloudScans Scans => m_native.Scans;

        /// <summary>The cloud's placement followed by the occurrence's.</summary>
        public Matrix Transform
        {
            get { var m = ContainingOccurrence.Transformation; m.PostMultiplyBy(m_native.Transform); return m; }
            set => m_native.Transform = value;
        }

        public Box RangeBox
        {
            get
            {
                var box = m_native.RangeBox;
                var min = new PointObject { X = box.MinPoint.X, Y = box.MinPoint.Y, Z = box.MinPoint.Z };
                var max = new PointObject { X = box.MaxPoint.X, Y = box.MaxPoint.Y, Z = box.MaxPoint.Z };
                // Only two corners are moved; under a rotation the box need not hold the cloud,
                // unlike Inventor's range box.
                min.TransformBy(ContainingOccurrence.Transformation);
                max.TransformBy(ContainingOccurrence.Transformation);
                return new BoxObject { MinPoint = min, MaxPoint = max };
            }
        }

        public void Delete(bool RetainDependents) => m_native.Delete(RetainDependents);
    }
}
