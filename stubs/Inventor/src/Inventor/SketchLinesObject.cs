// Stand-in for the Inventor API: adds lines to a sketch.
namespace Inventor
{
    internal class SketchLinesObject : SketchLines
    {
        private readonly PlanarSketchObject m_sketch;
        internal SketchLinesObject(PlanarSketchObject sketch) { m_sketch = sketch; }

        /// <summary>The four sides of the axis-aligned rectangle with these opposite corners, in order.</summary>
        public void AddAsTwoPointRectangle(object PointOne, object PointTwo)
        {
            var a = (Point2d)PointOne;
            var b = (Point2d)PointTwo;
            m_sketch.Segments.Add(new SketchSegment(a.X, a.Y, b.X, a.Y));
            m_sketch.Segments.Add(new SketchSegment(b.X, a.Y, b.X, b.Y));
            m_sketch.Segments.Add(new SketchSegment(b.X, b.Y, a.X, b.Y));
            m_sketch.Segments.Add(new SketchSegment(a.X, b.Y, a.X, a.Y));
        }

        public SketchLine AddByTwoPoints(object StartPoint, object EndPoint)
        {
            var a = (Point2d)StartPoint;
            var b = (Point2d)EndPoint;
            var segment = new SketchSegment(a.X, a.Y, b.X, b.Y);
            m_sketch.Segments.Add(segment);
            return new SketchLineObject(m_sketch, segment);
        }
    }
}
