/*
 * Checks asset tagging end to end: tag attribute references are added to a placed block reference
 * holding one line, their texts are set through the reference's id, and they are read back by tag
 * to check their names, texts, layer and position.
 */
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Factory.DwgUtils;
using Xunit;

namespace Factory.Tests.Part002
{
    public class AnnotationTests
    {
        [Fact]
        public void APlacedAssetGetsTagAttributesUnderItsGeometryAndTheTagTextIsSet()
        {
            var db = new Database(true, true);
            var id = Blocks.Insert(db, "Press", ObjectId.Null, new Line(new Point3d(0, 0, 0), new Point3d(100, 50, 0)));
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var reference = (BlockReference)tr.GetObject(id, OpenMode.ForWrite);
                // The attributes are added and committed here, before the update, which is given
                // only the reference's id.
                AssetUtils.AddAttributeReference(db, tr, reference, (BlockTableRecord)tr.GetObject(reference.BlockTableRecord, OpenMode.ForWrite), false);
                tr.Commit();
            }

            AssetUtils.UpdateAssetTagAttributeReference(db, id, "P-7", "North bay");

            var attributes = ((BlockReference)id.GetObject(OpenMode.ForRead)).AttributeCollection.Cast<ObjectId>()
                .Select(a => (AttributeReference)a.GetObject(OpenMode.ForRead)).ToDictionary(a => a.Tag);
            Assert.Equal(new[] { "AssetTag", "AssetTagExtended" }, attributes.Keys.OrderBy(k => k));
            Assert.Equal("P-7", attributes["AssetTag"].TextString);
            Assert.Equal("North bay", attributes["AssetTagExtended"].TextString);
            // The line spans y 0 to 50, so a negative Y puts the tag below all of the geometry.
            Assert.True(attributes["AssetTag"].Position.Y < 0);
            Assert.Equal("AssetTag", attributes["AssetTag"].Layer);
        }
    }
}
