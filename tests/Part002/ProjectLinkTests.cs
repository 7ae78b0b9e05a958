/*
 * Tests how DwgInvUtils keeps an Inventor project path in a drawing. The path is set and read
 * back, still resolves to the same project after the drawing is saved to another folder, and reads
 * as empty when the named project file does not exist or the drawing has no factory dictionary. A
 * further test checks the relative path built between two files.
 */
using System.IO;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Factory.DwgUtils;
using Xunit;

namespace Factory.Tests.Part002
{
    public class ProjectLinkTests
    {
        [Fact]
        public void TheProjectIsStoredRelativeToTheDrawingAndFollowsItWhenItMoves()
        {
            string folder = Dwg.TempFolder();
            Directory.CreateDirectory(Path.Combine(folder, "proj"));
            Directory.CreateDirectory(Path.Combine(folder, "dwg", "moved"));
            string project = Path.Combine(folder, "proj", "plant.ipj");
            // The project file only has to exist, so it is written empty.
            File.WriteAllText(project, "");
            string drawing = Path.Combine(folder, "dwg", "hall.dwg");
            Database db = Dwg.Save(drawing, true);

            DwgInvUtils.SetInventorProjectFile(db, project);
            Assert.Equal(project, DwgInvUtils.GetInventorProjectFile(db));

            string moved = Path.Combine(folder, "dwg", "moved", "hall.dwg");
            // ResetInventorProjectFile receives the new drawing path before the save, and
            // afterwards the getter still gives the same absolute project path.
            DwgInvUtils.ResetInventorProjectFile(db, moved);
            db.SaveAs(moved, DwgVersion.Current);
            Assert.Equal(project, DwgInvUtils.GetInventorProjectFile(db));

            // none.ipj is never created, and for such a missing file the getter answers with an
            // empty string.
            DwgInvUtils.SetInventorProjectFile(db, Path.Combine(folder, "none.ipj"));
            Assert.Equal(string.Empty, DwgInvUtils.GetInventorProjectFile(db));
        }

        [Fact]
        public void RelativePathsUseThePlatformSeparator()
        {
            string root = Path.GetTempPath();
            string rel = DwgInvUtils.MakeRelativePath(Path.Combine(root, "a", "b.dwg"), Path.Combine(root, "p", "x.ipj"));
            // From root/a/b.dwg, the project root/p/x.ipj is one level up and then into p, giving
            // ../p/x.ipj; the expected value is built with Path.Combine so it uses the platform's
            // separator.
            Assert.Equal(Path.Combine("..", "p", "x.ipj"), rel);
        }

        [Fact]
        public void ADrawingWithoutAFactoryDictionaryHasNoProject()
        {
            Assert.Equal(string.Empty, DwgInvUtils.GetInventorProjectFile(new Database(true, true)));
        }
    }
}
