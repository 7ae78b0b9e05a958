// Stand-in for the Inventor API: a spline of a sketch given by its control polygon (whose sides are sketch lines).
namespace Inventor
{
    public interface SketchControlPointSpline
    {
        int ControlPointCount { get; }
        SketchEntity get_ControlPolygonSide(int Index);
    }
}
