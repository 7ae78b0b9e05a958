using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Factory.AutoCAD.Core.DwgResources;
using Autodesk.Factory.DwgUtils;
using Xunit;

namespace Factory.Tests.Part002
{
    public class BatchExplodeTests
    {
        /// <summary>
        /// Counts only entities lying directly in model space, not those nested in block
        /// definitions.
        /// </summary>
        static int Count<T>(Database db) where T : Entity
        {
            var ms = (BlockTableRecord)SymbolUtilityServices.GetBlockModelSpaceId(db).GetObject(OpenMode.ForRead);
            return ms.Cast<ObjectId>().Count(id => id.GetObject(OpenMode.ForRead) is T);
        }

        [Fact]
        public void APlainBlockHoldingAnAssetIsExplodedAndTheAssetStaysAnAssetInModelSpace()
        {
            var db = new Database(true, true);
            ObjectId cell = Blocks.Insert(db, "Cell", ObjectId.Null, new Line(new Autodesk.AutoCAD.Geometry.Point3d(0, 0, 0), new Autodesk.AutoCAD.Geometry.Point3d(1, 0, 0)));
            var cellDefinition = ((BlockReference)cell.GetObject(OpenMode.ForRead)).BlockTableRecord;
            // The press is inserted into the Cell definition, not model space, so the asset is
            // nested inside a plain block.
            Blocks.MarkAsAsset(Blocks.Insert(db, "Press", cellDefinition, new Line()), "2");
            using (var tr = db.TransactionManager.StartTransaction())
            {
                ((BlockReference)tr.GetObject(cell, OpenMode.ForWrite)).Position = new Autodesk.AutoCAD.Geometry.Point3d(10, 0, 0);
                tr.Commit();
            }

            // A plain block holding an asset is enough for the drawing to need exploding.
            Assert.True(db.NeedsExploding());
            db.BatchExplode();

            var ms = (BlockTableRecord)SymbolUtilityServices.GetBlockModelSpaceId(db).GetObject(OpenMode.ForRead);
            // Only the press reference is left in model space; the Cell reference is gone.
            var press = ms.Cast<ObjectId>().Single(id => id.GetObject(OpenMode.ForRead) is BlockReference);
            Assert.True(press.IsAssetInstance());
            // The press sat at the Cell's origin, so after exploding it is at X = 10.
            Assert.Equal(10.0, ((BlockReference)press.GetObject(OpenMode.ForRead)).Position.X);
            // The Cell's line ran from X = 0 to 1; moved by 10, its end is at 11.
            Assert.Equal(11.0, ms.Cast<ObjectId>().Select(id => id.GetObject(OpenMode.ForRead)).OfType<Line>().Single().EndPoint.X);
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
            // An owner of ObjectId.Null puts the new reference in model space, as the first test
            // shows.
            Blocks.Insert(db, "Scans", ObjectId.Null, copy);

            Assert.True(db.NeedsExploding());
            db.BatchExplode();

            // One pass is enough: nothing is left to explode afterwards.
            Assert.False(db.NeedsExploding());
            // The point cloud is back in model space, while the Lines block is kept as the one
            // block reference.
            Assert.Equal(1, Count<PointCloudEx>(db));
            Assert.Equal(1, Count<BlockReference>(db));
        }
    }
}
