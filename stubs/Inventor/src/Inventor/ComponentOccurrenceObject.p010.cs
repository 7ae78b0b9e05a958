// Stand-in for the Inventor API: proxies of occurrences inside this occurrence's assembly.
namespace Inventor
{
    internal partial class ComponentOccurrenceObject
    {
        public void CreateGeometryProxy(object Geometry, out object Result)
        {
            Result = Geometry is ComponentOccurrence occurrence ? new ComponentOccurrenceProxyObject(occurrence, this) : null;
        }
    }
}
