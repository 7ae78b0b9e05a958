// Stand-in for the Inventor API: proxies of occurrences inside this occurrence's assembly.
namespace Inventor
{
    internal partial class ComponentOccurrenceObject
    {
        /// <summary>The stand-in places occurrences from files only, never from an associative import.</summary>
        public bool HasAssociativeImportedComponent => false;
        public ImportedComponent ImportedComponent => null;

        /// <summary>The appearance that overrides the component's own (null: none).</summary>
        public Asset Appearance { get; set; }

        public void CreateGeometryProxy(object Geometry, out object Result)
        {
            Result = Geometry is ComponentOccurrence occurrence ? new ComponentOccurrenceProxyObject(occurrence, this) : null;
        }
    }
}
