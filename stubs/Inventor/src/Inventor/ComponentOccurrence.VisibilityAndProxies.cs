// Stand-in for the Inventor API: occurrence members.
namespace Inventor
{
    public partial interface ComponentOccurrence
    {
        bool Visible { get; set; }
        void CreateGeometryProxy(object Geometry, out object Result);
    }
}
