// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
using System;
using System.Collections.Generic;
namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>
    /// Subentities of curves: a line has edge 1 and vertices 1 and 2; a polyline has one edge per
    /// segment (edge i from vertex i to vertex i+1, the last to vertex 1 when closed).
    /// </summary>
    public class AssocPersSubentityIdPE : Autodesk.AutoCAD.Runtime.RXObject
    {
        private static int VertexCount(Entity e) => e is Polyline p ? p.NumberOfVertices : e is Curve ? 2 : 0;
        private static int EdgeCount(Entity e) => e is Polyline p ? (p.Closed ? p.NumberOfVertices : p.NumberOfVertices - 1) : e is Curve ? 1 : 0;
        public SubentityId[] GetAllSubentities(Entity entity, SubentityType type)
        {
            int n = type == SubentityType.Edge ? EdgeCount(entity) : type == SubentityType.Vertex ? VertexCount(entity) : 0;
            var ids = new List<SubentityId>();
            for (int i = 1; i <= n; i++) ids.Add(new SubentityId(type, new IntPtr(i)));
            return ids.ToArray();
        }
        public void GetEdgeVertexSubentities(Entity entity, SubentityId edge, ref SubentityId startVertex, ref SubentityId endVertex, ref SubentityId[] otherVertices)
        {
            int i = edge.IndexPtr.ToInt32();
            if (edge.Type != SubentityType.Edge || i < 1 || i > EdgeCount(entity))
                throw new Autodesk.AutoCAD.Runtime.Exception(Autodesk.AutoCAD.Runtime.ErrorStatus.InvalidInput);
            startVertex = new SubentityId(SubentityType.Vertex, new IntPtr(i));
            endVertex = new SubentityId(SubentityType.Vertex, new IntPtr(i == VertexCount(entity) ? 1 : i + 1));
            otherVertices = new SubentityId[0];
        }
    }
}
