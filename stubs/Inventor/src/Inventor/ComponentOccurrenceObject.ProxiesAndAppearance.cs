// Stand-in for the Inventor API: proxies of occurrences and point clouds inside this occurrence's assembly.
namespace Inventor
{
    internal partial class ComponentOccurrenceObject
    {
        /// <summary>The stand-in places occurrences from files only, never from an associative import.</summary>
        public bool HasAssociativeImportedComponent => false;
        public ImportedComponent ImportedComponent => null;

        /// <summary>The appearance that overrides the component's own (null: none).</summary>
        public Asset Appearance { get; set; }

        /// <summary>An occurrence or point cloud of the definition seen in this occurrence; other geometry gets no proxy (null).</summary>
        public void CreateGeometryProxy(object Geometry, out object Result)
        {
            if (Geometry is ComponentOccurrence occurrence)
                Result = new ComponentOccurrenceProxyObject(occurrence, this);
            else
                Result = Geometry is PointCloud pc ? new PointCloudProxyObject(this, pc) : null;
        }
    }
}
