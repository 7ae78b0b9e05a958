// Stand-in for the AutoCAD geometry library (Autodesk.AutoCAD.Geometry), real maths.
using System;
namespace Autodesk.AutoCAD.Geometry
{
    [Serializable]
    public class LineSegment2d : Curve2d
    {
        public LineSegment2d(Point2d start, Point2d end) { Set(start, end); }
        public Point2d StartPoint { get; private set; }
        public Point2d EndPoint { get; private set; }
        /// <summary>
        /// The start-to-end vector, as long as the segment, in this stub; AutoCAD gives a unit
        /// vector here.
        /// </summary>
        public Vector2d Direction => EndPoint - StartPoint;
        public double Length => Direction.Length;
        public Point2d MidPoint => new Point2d((StartPoint.X + EndPoint.X) / 2, (StartPoint.Y + EndPoint.Y) / 2);
        public LineSegment2d Set(Point2d start, Point2d end) { StartPoint = start; EndPoint = end; return this; }
        public LineSegment2d TranslateBy(Vector2d v) => Set(StartPoint + v, EndPoint + v);
        /// <summary>The perpendicular bisector: the line through the mid point, at right angles.</summary>
        public Line2d GetBisector() => new Line2d(MidPoint, Direction.GetPerpendicularVector());
        public override bool IsOn(Point2d point)
        {
            var d = Direction; var v = point - StartPoint; var len = d.Length;
            if (len == 0) return point == StartPoint;
            if (Math.Abs(d.X * v.Y - d.Y * v.X) / len > 1e-10) return false;
            var t = d.DotProduct(v) / (len * len);
            return t >= -1e-10 && t <= 1 + 1e-10;
        }
    }
}
