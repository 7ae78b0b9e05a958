// Stand-in for the Inventor API: a 3D sketch point (cm).
namespace Inventor
{
    internal class SketchPoint3DObject : SketchPoint3D
    {
        internal double X, Y, Z;
    }
}
