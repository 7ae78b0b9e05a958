// Stand-in for the Inventor API: an origin work plane.
namespace Inventor
{
    internal partial class WorkPlaneObject : WorkPlane
    {
        public string Name { get; set; }
    }
}
