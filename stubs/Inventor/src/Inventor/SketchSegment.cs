// Stand-in for the Inventor API: a straight segment of a planar sketch (cm).
namespace Inventor
{
    internal class SketchSegment
    {
        internal SketchSegment(double x1, double y1, double x2, double y2) { X1 = x1; Y1 = y1; X2 = x2; Y2 = y2; }
        internal double X1 { get; }
        internal double Y1 { get; }
        internal double X2 { get; }
        internal double Y2 { get; }
    }
}
