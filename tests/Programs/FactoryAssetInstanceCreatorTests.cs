using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using Inventor;
using Xunit;

namespace Factory.Tests.Programs
{
    /// <summary>The program sets Console.OutputEncoding (a new Console.Out on Mono) and its lines are
    /// caught at the standard output descriptor: no other test may run meanwhile.</summary>
    [CollectionDefinition("Standard output", DisableParallelization = true)]
    public class StandardOutputCollection
    {
    }

    [Collection("Standard output")]
    public class FactoryAssetInstanceCreatorTests : IDisposable
    {
        private readonly string m_dir = ProgramRunner.TempDir();
        public void Dispose() => Directory.Delete(m_dir, true);

        private static string Option(string familyId, string asset, string folder, bool nwc, string length, string format = "Inventor") =>
            "<AssetInstanceOptions><FamilyId>" + familyId + "</FamilyId><InstanceType><Type>" + format + "</Type></InstanceType>" +
            "<AssetFilePath>" + asset + "</AssetFilePath><InstanceFileTargetFolder>" + folder + "</InstanceFileTargetFolder>" +
            "<Parameters><AssetInstanceParameter><Name>Length</Name><Value>" + length + "</Value></AssetInstanceParameter></Parameters>" +
            "<NWCOption><GenerateNWC>" + (nwc ? "true" : "false") + "</GenerateNWC></NWCOption></AssetInstanceOptions>";

        [DllImport("libc")] private static extern int dup(int fd);
        [DllImport("libc")] private static extern int dup2(int fd, int fd2);
        [DllImport("libc")] private static extern int close(int fd);

        /// <summary>Runs GenerateAssetInstances on the options file behind the handshake and gives the printed lines.</summary>
        private string[] Generate(params string[] options)
        {
            string input = Path.Combine(m_dir, "opts.xml");
            File.WriteAllText(input, "<ArrayOfAssetInstanceOptions>" + string.Concat(options) + "</ArrayOfAssetInstanceOptions>");
            var program = new ProgramRunner(typeof(FactoryAssetInstanceCreator.AssemblyResolver).Assembly, "FactoryAssetInstanceCreator.Program", input);
            program.Call("ReadOptionsInformation");
            program.Connect();
            // The program sets Console.OutputEncoding, which makes a new Console.Out on Mono, so the
            // lines are caught at the standard output descriptor itself.
            string outFile = Path.Combine(m_dir, "stdout.txt");
            Encoding encoding = Console.OutputEncoding;
            Console.Out.Flush();
            int saved = dup(1);
            using (FileStream capture = File.Create(outFile))
            {
                dup2(capture.SafeFileHandle.DangerousGetHandle().ToInt32(), 1);
                try { program.Call("GenerateAssetInstances"); }
                finally { Console.Out.Flush(); dup2(saved, 1); close(saved); Console.OutputEncoding = encoding; }
            }
            return File.ReadAllText(outFile, Encoding.Unicode).Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
        }

        [Fact]
        public void GenerateAssetInstances_PrintsEachInstanceAndBatchesTheNwcList()
        {
            string asset = DwgAssetCreatorTests.Pump(Path.Combine(m_dir, "Pump.ipt"));
            string folder = Path.Combine(m_dir, "instances");

            string[] lines = Generate(
                Option(Guid.Empty.ToString(), asset, folder, false, "1"),
                Option("8f2a3c1e-0000-4000-8000-000000000001", asset, folder, true, "120 mm"),
                Option("8f2a3c1e-0000-4000-8000-000000000001", asset, folder, false, "80 mm"));

            Assert.Equal(3, lines.Length);
            Assert.Equal("Null", lines[0]);
            // Each instance is one file; its own path is not repeated after the ';'.
            Assert.All(lines.Skip(1), l => Assert.EndsWith(".ipt;", l));
            string first = lines[1].TrimEnd(';'), second = lines[2].TrimEnd(';');
            Assert.NotEqual(first, second);
            Document instance = new InventorServerClass().Documents.Open(first);
            Assert.Equal("120 mm", instance.PropertySets["Inventor User Defined Properties"]["Length"].Value);
            Assert.Equal("120 mm", ((PartDocument)instance).ComponentDefinition.Parameters["Length"].Expression);
            // Only the instance that asked for a review model is in the batch list.
            Assert.Equal(new[] { first }, File.ReadAllLines(Path.Combine(m_dir, "nwcAssetInstancesList.txt")));
            // The NWC creator program (013) made its review model, and only that one.
            Assert.Equal(new[] { Path.ChangeExtension(first, ".nwc") }, Directory.GetFiles(folder, "*.nwc"));
        }

        /// <summary>A DWG-format instance is the model's drawing with the instance's values.</summary>
        [Fact]
        public void GenerateAssetInstances_DwgFormatMakesTheInstancesDrawing()
        {
            string asset = DwgAssetCreatorTests.Pump(Path.Combine(m_dir, "Pump.ipt"));

            string[] lines = Generate(Option("8f2a3c1e-0000-4000-8000-000000000001", asset, Path.Combine(m_dir, "instances"), false, "150 mm", "DWG"));

            string drawing = lines.Single().TrimEnd(';');
            Assert.Equal(Path.Combine(m_dir, "instances"), Path.GetDirectoryName(drawing));
            Assert.Equal(new[] { "0,0 15,0", "15,0 15,4", "15,4 0,4", "0,4 0,0" }, DwgAssetCreatorTests.Lines(drawing, Autodesk.AutoCAD.DatabaseServices.BlockTableRecord.ModelSpace));
        }
    }
}
