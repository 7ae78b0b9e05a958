// Stand-in for the Inventor API: an occurrence's view of an object of its definition.
namespace Inventor
{
    public partial interface ComponentOccurrence
    {
        void CreateGeometryProxy(object Geometry, out object Result);
    }
}
