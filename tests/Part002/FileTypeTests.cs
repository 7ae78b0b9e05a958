using System.IO;
using Autodesk.Factory.DwgUtils;
using Autodesk.Factory.FileManagementSystem.Common;
using Xunit;

namespace Factory.Tests.Part002
{
    public class FileTypeTests
    {
        [Fact]
        public void FilesAreToldApartByNameAndByTheirLayoutDrawing()
        {
            string folder = Dwg.TempFolder();
            string P(string name) => Path.Combine(folder, name);
            // Only hall.dwg is saved with true, and only hall.dwg reads as a layout, so the .dwg
            // extension alone does not decide the type.
            Dwg.Save(P("hall.dwg"), true);
            Dwg.Save(P("sketch.dwg"), false);
            // These files are empty, so their type can come from the name only.
            foreach (var name in new[] { "hall_3d.dwg", "hall.iam", "hall.nwf", "pump_0123456789abcdef0123456789ABCDEF.ipt", "pump_123.ipt" })
                File.WriteAllText(P(name), "");

            Assert.Equal(FactoryFileType.DWGLayoutFile, P("hall.dwg").GetFactoryFileType());
            Assert.Equal(FactoryFileType.DWG3DFile, P("hall_3d.dwg").GetFactoryFileType());
            Assert.Equal(FactoryFileType.InventorLayoutFile, P("hall.iam").GetFactoryFileType());
            Assert.Equal(FactoryFileType.NavisUnmanageFile, P("hall.nwf").GetFactoryFileType());
            // The asset instance name ends in an underscore and 32 hex digits in either case;
            // pump_123 does not match.
            Assert.Equal(FactoryFileType.AssetInstanceFile, P("pump_0123456789abcdef0123456789ABCDEF.ipt").GetFactoryFileType());
            Assert.Equal(FactoryFileType.UnKnow, P("pump_123.ipt").GetFactoryFileType());
            Assert.Equal(FactoryFileType.UnKnow, P("sketch.dwg").GetFactoryFileType());
            // A file that does not exist gives UnKnow rather than an exception.
            Assert.Equal(FactoryFileType.UnKnow, P("missing.dwg").GetFactoryFileType());
        }
    }
}
