/*
 * Covers AutoCAD and Inventor helpers from several areas: associative arrays of asset blocks, BIM
 * connector block references, point cloud blocks in a drawing, and point clouds found through an
 * assembly's visible occurrences. The drawing tests build in-memory databases with shared block
 * and drawing helpers. The last test starts an Inventor server, saves two parts to a temporary
 * folder, places them in an assembly and hides one.
 */
using System.Collections.Generic;
using System.IO;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Factory.AutoCAD.Core.Utilities;
using Autodesk.Factory.Common.Dwg;
using Autodesk.Factory.Common.Utility;
using Autodesk.Factory.Core.BIM;
using Inventor;
using Xunit;
using Blocks = Factory.Tests.Part002.Blocks;
using Dwg = Factory.Tests.Part002.Dwg;

namespace Factory.Tests.Part008
{
    public class JoinedUtilityTests
    {
        /// <summary>
        /// Wraps the ids in the collection type that AssocArray.CreateArray takes.
        /// </summary>
        private static ObjectIdCollection Ids(params ObjectId[] ids) => new ObjectIdCollection(ids);

        [Fact]
        public void AnArrayOfAnAssetIsAnAssetArrayAndKeepsItsReferenceKey_APolarOneIsNot()
        {
            var db = new Database(true, true);
            ObjectId asset = Blocks.Insert(db, "Press", ObjectId.Null, new Line());
            Blocks.MarkAsAsset(asset, "2");
            // Default parameters make a non-polar array of the single asset block.
            ObjectId array = AssocArray.CreateArray(Ids(asset), Point3d.Origin, new AssocArrayParameters()).EntityId;

            Assert.True(ArrayUtilities.IsAssetArray(array));
            Assert.False(ArrayUtilities.IsArrayPaired(array));
            // An untagged array is not paired and has an empty reference key.
            Assert.Equal(string.Empty, ArrayUtilities.ReferenceKeyFromArray(array));
            // Tagging stores the key, and both checks below then see it.
            ArrayUtilities.TagAssetArray(array, "row-7");
            Assert.True(ArrayUtilities.IsArrayPaired(array));
            Assert.Equal("row-7", ArrayUtilities.ReferenceKeyFromArray(array));

            ObjectId other = Blocks.Insert(db, "Press2", ObjectId.Null, new Line());
            Blocks.MarkAsAsset(other, "2");
            // The same kind of asset block in a polar array is not counted as an asset array.
            Assert.False(ArrayUtilities.IsAssetArray(AssocArray.CreateArray(Ids(other), Point3d.Origin, new AssocArrayPolarParameters()).EntityId));
            // A plain line is not an array at all.
            Assert.False(ArrayUtilities.IsAssetArray(Dwg.AddLine(db)));
        }

        [Fact]
        public void ABIMConnectorReferenceCarriesTheConnectorAsXdataAndAttributeText()
        {
            var db = new Database(true, true);
            ObjectId def = BIMConnectorUtils.GetOrCreateBIMConnectorBlockDefintion(db);
            // A second call returns the existing definition instead of adding another one.
            Assert.Equal(def, BIMConnectorUtils.GetOrCreateBIMConnectorBlockDefintion(db));
            var connector = new BIMConnector { Name = "Duct A" };
            connector.Properties["Diameter"] = "200";

            using (var tr = db.TransactionManager.StartTransaction())
            {
                var ms = (BlockTableRecord)tr.GetObject(SymbolUtilityServices.GetBlockModelSpaceId(db), OpenMode.ForWrite);
                var reference = new BlockReference(new Point3d(5, 5, 0), def);
                ms.AppendEntity(reference);
                tr.AddNewlyCreatedDBObject(reference, true);
                // Both helpers run after the reference is appended to model space and registered
                // with the transaction that the attribute helper also uses.
                BIMConnectorUtils.AddConnectorXdata(reference, connector);
                BIMConnectorUtils.AddConnectorAttribute(reference, connector, tr);

                Assert.True(AnnotationUtils.IsBIMConnector(reference));
                // The xdata holds the connector's whole XML text.
                Assert.Contains(reference.XData.AsArray(), v => (v.Value as string) == connector.ToXMLString());
                var texts = new List<string>();
                foreach (ObjectId id in reference.AttributeCollection)
                    texts.Add(((AttributeReference)tr.GetObject(id, OpenMode.ForRead)).TextString);
                // One attribute holds the name and then each property as "key: value", separated
                // by \P, the MText paragraph break.
                Assert.Equal(new[] { "Duct A\\PDiameter: 200" }, texts);
                tr.Commit();
            }
        }

        [Fact]
        public void AnAttachedPointCloudMovesIntoThePointCloudBlock()
        {
            var db = new Database(true, true);
            // The name composed from "fam" is the FDS_fam_PointCloud checked at the end.
            string name = PointCloudUtils.ComposePointCloudBTRName("fam");
            ObjectId block = PointCloudUtils.GetOrCreatePointCloudBlockDefintion(db, name);
            // The same name gives the same block; a different name gives a new one.
            Assert.Equal(block, PointCloudUtils.GetOrCreatePointCloudBlockDefintion(db, name));
            Assert.NotEqual(block, PointCloudUtils.GetOrCreatePointCloudBlockDefintion(db, "other"));
            ObjectId cloud = PointCloudUtils.AttachPointCloudToModelSpace(db, "scan.rcp", new Point3d(1, 2, 0));

            // After the move, model space no longer holds the cloud and it is the block's only
            // entity.
            PointCloudUtils.MovePointCloudToBlockTableRecord(db, block, cloud);

            var ms = (BlockTableRecord)SymbolUtilityServices.GetBlockModelSpaceId(db).GetObject(OpenMode.ForRead);
            Assert.DoesNotContain(cloud, ms);
            Assert.Equal(new[] { cloud }, (BlockTableRecord)block.GetObject(OpenMode.ForRead));
            Assert.Equal("FDS_fam_PointCloud", ((BlockTableRecord)block.GetObject(OpenMode.ForRead)).Name);
        }

        [Fact]
        public void PointCloudsOfVisiblePlacedPartsAreFoundThroughTheirOccurrences()
        {
            var server = new InventorServerClass();
            string folder = Dwg.TempFolder();
            var asm = (AssemblyDocument)server.Documents.Add(DocumentTypeEnum.kAssemblyDocumentObject);
            var occs = new List<ComponentOccurrence>();
            foreach (string part in new[] { "a", "b" })
            {
                var doc = server.Documents.Add(DocumentTypeEnum.kPartDocumentObject);
                string file = Path.Combine(folder, part + ".ipt");
                doc.SaveAs(file, false);
                // An identity matrix places each part at the origin.
                var occ = asm.ComponentDefinition.Occurrences.Add(file, server.TransientGeometry.CreateMatrix());
                // Each part's definition gets one point cloud from a .rcp file.
                occ.Definition.PointClouds.Add(Path.Combine(folder, part + ".rcp"), server.TransientGeometry.CreateMatrix(), 1.0, null);
                occs.Add(occ);
            }
            // Hiding the second occurrence leaves only the first one's cloud to be found.
            occs[1].Visible = false;

            var found = new List<PointCloud>();
            PointCloudUtils.GetPointClouds(asm, found);

            // The one result is a proxy in assembly context tied to the visible occurrence; its
            // .rcp cloud is recognised as ReCap.
            var proxy = Assert.IsAssignableFrom<PointCloudProxy>(Assert.Single(found));
            Assert.Same(occs[0], proxy.ContainingOccurrence);
            Assert.True(PointCloudUtils.IsReCapPointCloud(proxy));
        }
    }
}
