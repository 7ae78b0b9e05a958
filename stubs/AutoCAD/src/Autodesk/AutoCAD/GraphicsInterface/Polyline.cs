// Stand-in for the AutoCAD graphics interface (Autodesk.AutoCAD.GraphicsInterface).
using System;
using Autodesk.AutoCAD.Geometry;
namespace Autodesk.AutoCAD.GraphicsInterface
{
    /// <summary>A point list to draw as one polyline.</summary>
    public class Polyline
    {
        public Polyline(Point3dCollection points, Vector3d normal, IntPtr baseSubEntMarker) { Points = points; Normal = normal; BaseSubEntMarker = baseSubEntMarker; }
        public Point3dCollection Points { get; }
        public Vector3d Normal { get; }
        public IntPtr BaseSubEntMarker { get; }
    }
}
