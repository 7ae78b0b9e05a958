// Stand-in for the AutoCAD geometry library (Autodesk.AutoCAD.Geometry), real maths.
using System;
namespace Autodesk.AutoCAD.Geometry
{
    /// <summary>2D circular arc from start to end; counter-clockwise unless IsClockWise.</summary>
    [Serializable]
    public class CircularArc2d : Curve2d
    {
        /// <summary>
        /// bulgeFlag true: bulge is the signed height of the arc over its chord; false: bulge is
        /// tan(included angle / 4). A positive value bends the arc to the left of start->end
        /// (counter-clockwise).
        /// </summary>
        public CircularArc2d(Point2d startPoint, Point2d endPoint, double bulge, bool bulgeFlag)
        {
            StartPoint = startPoint; EndPoint = endPoint;
            var half = startPoint.GetDistanceTo(endPoint) / 2;
            var b = bulgeFlag ? (half == 0 ? 0 : bulge / half) : bulge;
            IsClockWise = b < 0;
            if (Math.Abs(b) < 1e-15) { Radius = double.PositiveInfinity; Center = startPoint; return; }
            var t = 0.5 * (1.0 / b - b);
            Center = new Point2d(0.5 * (startPoint.X + endPoint.X - (endPoint.Y - startPoint.Y) * t),
                                 0.5 * (startPoint.Y + endPoint.Y + (endPoint.X - startPoint.X) * t));
            Radius = Center.GetDistanceTo(startPoint);
        }
        public Point2d Center { get; }
        public double Radius { get; }
        public Point2d StartPoint { get; }
        public Point2d EndPoint { get; }
        public bool IsClockWise { get; }
        private double AngleOf(Point2d p) => (p - Center).Angle;
        /// <summary>Parameter of a point: the angle swept from the start point in the arc's sense.</summary>
        public double GetParameterOf(Point2d point)
        {
            var a = IsClockWise ? AngleOf(StartPoint) - AngleOf(point) : AngleOf(point) - AngleOf(StartPoint);
            while (a < -1e-12) a += 2 * Math.PI;
            return point == EndPoint && a < 1e-12 && StartPoint == EndPoint ? 2 * Math.PI : a;
        }
        public double GetLength(double fromParameter, double toParameter) => Math.Abs(toParameter - fromParameter) * Radius;
        public override bool IsOn(Point2d point)
        {
            if (Math.Abs(point.GetDistanceTo(Center) - Radius) > 1e-9) return false;
            return GetParameterOf(point) <= GetParameterOf(EndPoint) + 1e-10;
        }
        /// <summary>The tangent line at a point, pointing in the arc's direction of travel.</summary>
        public Line2d GetTangent(Point2d point)
        {
            var r = point - Center;
            var dir = IsClockWise ? new Vector2d(r.Y, -r.X) : new Vector2d(-r.Y, r.X);
            return new Line2d(point, dir.GetNormal());
        }
    }
}
