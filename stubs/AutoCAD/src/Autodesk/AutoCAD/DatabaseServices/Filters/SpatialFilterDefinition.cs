// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
using System;
using Autodesk.AutoCAD.Geometry;
namespace Autodesk.AutoCAD.DatabaseServices.Filters
{
    /// <summary>A clip boundary (two points: a rectangle) in block space, with its normal and clip planes.</summary>
    [Serializable]
    public struct SpatialFilterDefinition
    {
        private readonly Point2d[] m_points;
        public SpatialFilterDefinition(Point2dCollection points, Vector3d normal, double elevation, double frontClip, double backClip, bool enabled)
        {
            m_points = points.ToArray(); Normal = normal; Elevation = elevation; FrontClip = frontClip; BackClip = backClip; Enabled = enabled;
        }
        public Point2dCollection GetPoints() { var c = new Point2dCollection(); if (m_points != null) c.AddRange(m_points); return c; }
        public Vector3d Normal { get; }
        public double Elevation { get; }
        public double FrontClip { get; }
        public double BackClip { get; }
        public bool Enabled { get; }
    }
}
