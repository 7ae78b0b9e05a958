// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class Polyline
    {
        /// <summary>Segment from vertex i to the next: coincident when both ends are one point, arc when it bulges.</summary>
        public SegmentType GetSegmentType(int index)
        {
            if (index < 0 || index >= NumberOfVertices) return SegmentType.Empty;
            if (NumberOfVertices == 1) return SegmentType.Point;
            int next = index + 1;
            if (next == NumberOfVertices) { if (!Closed) return SegmentType.Empty; next = 0; }
            if (GetPoint2dAt(index).IsEqualTo(GetPoint2dAt(next))) return SegmentType.Coincident;
            return GetBulgeAt(index) != 0 ? SegmentType.Arc : SegmentType.Line;
        }
        public void RemoveVertexAt(int index) { UpgradeOpen(); m_vertices.RemoveAt(index); }
    }
}
