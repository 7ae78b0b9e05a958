using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Factory.AutoCAD.Core.Utilities;
using Xunit;
using AcadApplication = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Factory.Tests.Part002
{
    public class ConstraintTests
    {
        [Fact]
        public void TheUcsPlanesConstraintGroupIsMadeOnceAndALinesEdgeHasItsTwoEndVertices()
        {
            var db = new Database(true, true);
            // The drawing is added as a document for the calls below and removed in finally, so it
            // does not stay open for other tests.
            var document = new Document(db, "hall.dwg");
            AcadApplication.DocumentManager.Add(document);
            try
            {
                // The call with true makes the group, and the call with false finds that same
                // group instead of making another.
                Assert.Equal(ErrorStatus.OK, DimConstraintUtils.Get2DConstraintGroup(true, out ObjectId group));
                Assert.Equal(ErrorStatus.OK, DimConstraintUtils.Get2DConstraintGroup(false, out ObjectId found));
                Assert.Equal(group, found);

                var line = (Line)Dwg.AddLine(db).GetObject(OpenMode.ForRead);
                Assert.Equal(ErrorStatus.OK, DimConstraintUtils.GetEntityFullSubentityPath(line, SubentityType.Edge, out var pe, out var edges));
                // A line has exactly one edge.
                var edge = Assert.Single(edges);
                Assert.Equal(ErrorStatus.OK, DimConstraintUtils.RetrieveEdgeVertexSubentPath(pe, line, edge.SubentId, out var start, out var end, out var others));
                // The edge has two distinct end vertices and no others.
                Assert.NotEqual(start.SubentId, end.SubentId);
                Assert.Empty(others);
                // A new line has no constraints, so the group holds no geometry for its start
                // vertex.
                Assert.Null(((Assoc2dConstraintGroup)group.GetObject(OpenMode.ForRead)).TryGetConstrainedGeometry(start));
            }
            finally
            {
                AcadApplication.DocumentManager.Remove(document);
            }
        }
    }
}
