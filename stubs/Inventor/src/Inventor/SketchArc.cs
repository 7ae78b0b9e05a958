// Stand-in for the Inventor API: an arc of a sketch (sweep angle in radians, counter-clockwise from the start point).
namespace Inventor
{
    public interface SketchArc : SketchEntity
    {
        SketchPoint StartSketchPoint { get; }
        SketchPoint EndSketchPoint { get; }
        double Radius { get; }
        double SweepAngle { get; }
    }
}
