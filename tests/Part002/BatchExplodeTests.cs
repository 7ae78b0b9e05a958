using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Factory.DwgUtils;
using Xunit;

namespace Factory.Tests.Part002
{
    public class BatchExplodeTests
    {
        static int Count<T>(Database db) where T : Entity
        {
            var ms = (BlockTableRecord)SymbolUtilityServices.GetBlockModelSpaceId(db).GetObject(OpenMode.ForRead);
            return ms.Cast<ObjectId>().Count(id => id.GetObject(OpenMode.ForRead) is T);
        }

        [Fact]
        public void APlainBlockHoldingAPointCloudIsExplodedAndAPlainBlockOfLinesIsKept()
        {
            var db = new Database(true, true);
            Blocks.Insert(db, "Lines", ObjectId.Null, new Line());
            using (var tr = db.TransactionManager.StartTransaction())
            {
                PointCloudEx.AttachPointCloud("scan.rcp", new Autodesk.AutoCAD.Geometry.Point3d(0, 0, 0), 1, 0, db);
                tr.Commit();
            }
            // The point cloud is moved from model space into a plain block.
            var ms = (BlockTableRecord)SymbolUtilityServices.GetBlockModelSpaceId(db).GetObject(OpenMode.ForRead);
            var cloud = (PointCloudEx)ms.Cast<ObjectId>().Select(id => id.GetObject(OpenMode.ForRead)).OfType<PointCloudEx>().Single();
            var copy = (Entity)cloud.Clone();
            cloud.Erase();
            Blocks.Insert(db, "Scans", ObjectId.Null, copy);

            Assert.True(db.NeedsExploding());
            db.BatchExplode();

            Assert.False(db.NeedsExploding());
            Assert.Equal(1, Count<PointCloudEx>(db));
            Assert.Equal(1, Count<BlockReference>(db));
        }
    }
}
