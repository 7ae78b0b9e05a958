// Stand-in for the Inventor API: a line of a sketch.
namespace Inventor
{
    public interface SketchLine : SketchEntity
    {
        SketchPoint StartSketchPoint { get; }
        SketchPoint EndSketchPoint { get; }
    }
}
