// Stand-in for the Inventor API: an origin work plane.
namespace Inventor
{
    internal class WorkPlaneObject : WorkPlane
    {
        public string Name { get; set; }
    }
}
