// Stand-in for the Inventor API: a placed component: its visibility and proxies of its definition's point clouds.
namespace Inventor
{
    internal partial class ComponentOccurrenceObject
    {
        public bool Visible { get; set; } = true;

        /// <summary>A point cloud of the definition seen in this occurrence; other geometry gets no proxy (null).</summary>
        public void CreateGeometryProxy(object Geometry, out object Result) =>
            Result = Geometry is PointCloud pc ? new PointCloudProxyObject(this, pc) : null;
    }
}
