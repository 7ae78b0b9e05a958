// Stand-in for the AutoCAD geometry library (Autodesk.AutoCAD.Geometry), real maths.
using System;
namespace Autodesk.AutoCAD.Geometry
{
    /// <summary>Unbounded 2D line through a point with a direction.</summary>
    [Serializable]
    public class Line2d : Curve2d
    {
        public Line2d(Point2d point, Vector2d direction) { PointOnLine = point; Direction = direction; }
        public Line2d(Point2d point1, Point2d point2) : this(point1, point2 - point1) { }
        public Point2d PointOnLine { get; protected set; }
        public Vector2d Direction { get; protected set; }
        public Line2d GetPerpendicularLine(Point2d point) => new Line2d(point, Direction.GetPerpendicularVector());
        public override bool IsOn(Point2d point)
        {
            var d = Direction.GetNormal();
            var v = point - PointOnLine;
            return Math.Abs(d.X * v.Y - d.Y * v.X) <= 1e-10;
        }
        /// <summary>The crossing point of two lines, or null when they are parallel.</summary>
        public Point2d[] IntersectWith(Line2d other)
        {
            var d1 = Direction; var d2 = other.Direction;
            var den = d1.X * d2.Y - d1.Y * d2.X;
            if (Math.Abs(den) < 1e-12) return null;
            var w = other.PointOnLine - PointOnLine;
            var t = (w.X * d2.Y - w.Y * d2.X) / den;
            return new[] { PointOnLine + d1 * t };
        }
    }
}
