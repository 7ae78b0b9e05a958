// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
using System;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;
namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>Ellipse or elliptical arc; angles are measured from the major axis.</summary>
    [Serializable]
    public class Ellipse : Curve
    {
        public Ellipse() { }
        public Ellipse(Point3d center, Vector3d unitNormal, Vector3d majorAxis, double radiusRatio, double startAngle, double endAngle)
        {
            Center = center; Normal = unitNormal.GetNormal(); MajorAxis = majorAxis; RadiusRatio = radiusRatio;
            StartAngle = startAngle; EndAngle = endAngle;
        }
        public Point3d Center { get; set; }
        public Vector3d Normal { get; set; }
        public Vector3d MajorAxis { get; set; }
        public double RadiusRatio { get; set; }
        public double StartAngle { get; set; }
        public double EndAngle { get; set; }
        public double MajorRadius => MajorAxis.Length;
        public double MinorRadius => MajorAxis.Length * RadiusRatio;
        public Vector3d MinorAxis => Normal.CrossProduct(MajorAxis).GetNormal() * MinorRadius;
        private Point3d PointAt(double angle) => Center + MajorAxis * Math.Cos(angle) + MinorAxis * Math.Sin(angle);
        public override Point3d StartPoint => PointAt(StartAngle);
        public override Point3d EndPoint => PointAt(EndAngle);
        /// <summary>
        /// This stub gives the box of the whole ellipse even for an arc, because the start and end
        /// angles are not used, whereas AutoCAD bounds only the arc that is drawn.
        /// </summary>
        public override Extents3d GeometricExtents
        {
            get
            {
                var a = MajorAxis; var b = MinorAxis;
                var d = new Vector3d(Math.Sqrt(a.X * a.X + b.X * b.X), Math.Sqrt(a.Y * a.Y + b.Y * b.Y), Math.Sqrt(a.Z * a.Z + b.Z * b.Z));
                return ExtentsOf(Center - d, Center + d);
            }
        }
        public override bool WorldDraw(WorldDraw wd) =>
            wd.Geometry.EllipticalArc(Center, Normal, MajorRadius, MinorRadius, StartAngle, EndAngle, 0, ArcType.ArcSimple);
    }
}
