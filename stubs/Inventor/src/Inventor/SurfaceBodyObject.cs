// Stand-in for the Inventor API: a body and its volume (cm³; 0 for a surface body).
namespace Inventor
{
    internal class SurfaceBodyObject : SurfaceBody
    {
        public bool IsSolid { get; set; }
        internal double Volume { get; set; }
    }
}
