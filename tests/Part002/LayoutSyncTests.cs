using System.IO;
using System.Linq;
using System.Threading;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Factory.AutoCAD.Core.Utilities;
using Autodesk.Factory.DwgUtils;
using Autodesk.Factory.Interop.ApplicationRemoting;
using Xunit;

namespace Factory.Tests.Part002
{
    public class LayoutSyncTests
    {
        static BlockReference[] References(Database db)
        {
            var ms = (BlockTableRecord)SymbolUtilityServices.GetBlockModelSpaceId(db).GetObject(OpenMode.ForRead);
            return ms.Cast<ObjectId>().Select(id => id.GetObject(OpenMode.ForRead)).OfType<BlockReference>().ToArray();
        }

        [Fact]
        public void TheNonFactoryDrawingIsAttachedOnceAndPutBackAtTheOrigin()
        {
            string folder = Dwg.TempFolder();
            // The non-factory drawing is named after the layout with the _NonFactory3D suffix and
            // saved in the same folder.
            new Database(true, true).SaveAs(Path.Combine(folder, "hall_NonFactory3D.dwg"), DwgVersion.Current);
            var db = new Database(true, true);
            // The layout is saved first, so it has a file name and folder to look beside.
            db.SaveAs(Path.Combine(folder, "hall.dwg"), DwgVersion.Current);

            LayoutUtils.UpdateNonFactoryXref(db);
            var reference = References(db).Single();
            using (var tr = db.TransactionManager.StartTransaction())
            {
                ((BlockReference)tr.GetObject(reference.ObjectId, OpenMode.ForWrite)).Position = new Autodesk.AutoCAD.Geometry.Point3d(5, 5, 0);
                tr.Commit();
            }
            LayoutUtils.UpdateNonFactoryXref(db);

            // Single shows that the second update did not attach another reference.
            reference = References(db).Single();
            Assert.Equal(0.0, reference.Position.X);
            Assert.True(((BlockTableRecord)reference.BlockTableRecord.GetObject(OpenMode.ForRead)).IsFromExternalReference);
        }

        [Fact]
        public void SyncToNavisworksMakesTheNwfWritableAndOpensTheLayout()
        {
            string folder = Dwg.TempFolder();
            string nwf = Path.Combine(folder, "hall.nwf");
            File.WriteAllText(nwf, "");
            // The nwf is made read-only first so the test shows that the sync clears the flag.
            File.SetAttributes(nwf, FileAttributes.ReadOnly);
            var navisworks = new NavisworksAutomation { IsNavisworksIntalled = true };

            SyncNWUtility.DoSyncToNavisworks(navisworks, Path.Combine(folder, "hall.iam"));

            Assert.Equal(0, (int)(File.GetAttributes(nwf) & FileAttributes.ReadOnly));
            // The layout may be opened after the call returns, so the test polls up to 100 times
            // 20 ms, about two seconds, before asserting.
            for (int i = 0; i < 100 && navisworks.OpenedLayouts.Count == 0; i++) Thread.Sleep(20);
            // Given hall.iam, the layout opened is hall.dwg in the same folder.
            Assert.Equal(Path.Combine(folder, "hall.dwg"), navisworks.OpenedLayouts.Single());
        }
    }
}
