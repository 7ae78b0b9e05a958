// Stand-in for the Inventor API: the lines of a planar sketch.
namespace Inventor
{
    public interface SketchLines
    {
        void AddAsTwoPointRectangle(object PointOne, object PointTwo);
        SketchLine AddByTwoPoints(object StartPoint, object EndPoint);
    }
}
