// Stand-in for the AutoCAD geometry library (Autodesk.AutoCAD.Geometry), real maths.
namespace Autodesk.AutoCAD.Geometry
{
    /// <summary>A plane through a point with a normal.</summary>
    public class Plane
    {
        public Plane() : this(Point3d.Origin, Vector3d.ZAxis) { }
        public Plane(Point3d origin, Vector3d normal) { PointOnPlane = origin; Normal = normal.GetNormal(); }
        public Plane(Point3d origin, Vector3d uAxis, Vector3d vAxis) : this(origin, uAxis.CrossProduct(vAxis)) { }
        public Plane(Plane other) : this(other.PointOnPlane, other.Normal) { }
        public Point3d PointOnPlane { get; private set; }
        public Vector3d Normal { get; private set; }
        public void Set(Point3d origin, Vector3d normal) { PointOnPlane = origin; Normal = normal.GetNormal(); }
        /// <summary>The foot of the perpendicular from the point.</summary>
        public PointOnSurface GetClosestPointTo(Point3d point) =>
            new PointOnSurface(point - Normal * (point - PointOnPlane).DotProduct(Normal));
        /// <summary>Same plane: parallel normals and the other's point lies on this one.</summary>
        public bool IsCoplanarTo(Plane other)
        {
            var n = Normal.CrossProduct(other.Normal);
            return n.Length < 1e-9 && System.Math.Abs((other.PointOnPlane - PointOnPlane).DotProduct(Normal)) < 1e-9;
        }
    }
}
