// Stand-in for the Inventor API: the origin planes start hidden.
namespace Inventor
{
    internal partial class WorkPlaneObject
    {
        public bool Visible { get; set; }
    }
}
