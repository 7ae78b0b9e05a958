// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
using System;
using Autodesk.AutoCAD.Geometry;
namespace Autodesk.AutoCAD.DatabaseServices.Filters
{
    /// <summary>The clip of an xref or block reference, kept in the reference's extension dictionary (ACAD_FILTER/SPATIAL).</summary>
    [Serializable]
    public class SpatialFilter : DBObject
    {
        private SpatialFilterDefinition m_definition;
        public SpatialFilterDefinition Definition { get => m_definition; set { UpgradeOpen(); m_definition = value; } }
        /// <summary>The box around the boundary points, at the filter's elevation.</summary>
        public Extents3d GetQueryBounds()
        {
            var points = m_definition.GetPoints();
            if (points.Count == 0) return new Extents3d();
            var e = new Extents3d(new Point3d(points[0].X, points[0].Y, m_definition.Elevation), new Point3d(points[0].X, points[0].Y, m_definition.Elevation));
            foreach (var p in points) e.AddPoint(new Point3d(p.X, p.Y, m_definition.Elevation));
            return e;
        }
    }
}
