// Stand-in for the Inventor API: a 3D sketch line (cm).
namespace Inventor
{
    internal class SketchLine3DObject : SketchLine3D
    {
        internal double X1, Y1, Z1, X2, Y2, Z2;
    }
}
