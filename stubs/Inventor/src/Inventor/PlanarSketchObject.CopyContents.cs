// Stand-in for the Inventor API: copies a sketch's lines (as its dimensions set them) and its dimensions into another
// sketch; each copied dimension makes a new parameter of the target's definition, as AddTwoPointDistance does.
namespace Inventor
{
    internal partial class PlanarSketchObject : Sketch
    {
        public void CopyContentsTo(Sketch TargetSketch)
        {
            var target = (PlanarSketchObject)TargetSketch;
            var copies = CurrentSegments();
            target.Segments.AddRange(copies);
            foreach (TwoPointDistanceDimConstraintObject d in Dimensions)
                target.DimensionConstraints.AddTwoPointDistance(new SketchPointObject(copies[Segments.IndexOf(d.One.Segment)], d.One.End),
                    new SketchPointObject(copies[Segments.IndexOf(d.Two.Segment)], d.Two.End), d.Orientation, null);
        }
    }
}
