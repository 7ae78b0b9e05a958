// Stand-in for the AutoCAD geometry library (Autodesk.AutoCAD.Geometry), real maths.
namespace Autodesk.AutoCAD.Geometry
{
    public static class Tolerance
    {
        public const double EqualPoint = 1e-10;
        public const double EqualVector = 1e-12;
    }
}
