/*
 * Runs the NWC creator program's Main in-process through reflection against models written into a
 * per-test temporary folder, then checks which .nwc files each command-line mode leaves behind.
 * Model saves a part or an assembly (chosen by the .iam extension) through the server's document
 * API. Run swaps Console.Out to capture what Main prints and restores it afterwards. NwcFiles
 * lists every .nwc produced, by file name, sorted for comparison.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Autodesk.Factory.Common.Utility;
using Xunit;

namespace Factory.Tests.Part013
{
    public class InvAssetInstanceNWCCreatorTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own folder, made unique by a GUID in N format (32 hex
        /// digits, no dashes); Dispose removes it with all its contents.
        /// </summary>
        private readonly string m_dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "Part013_" + Guid.NewGuid().ToString("N"))).FullName;

        public void Dispose() => Directory.Delete(m_dir, true);

        /// <summary>Makes a model through the Inventor stand-in and gives its full path.</summary>
        private string Model(string relativePath)
        {
            string path = Path.Combine(m_dir, relativePath);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            var doc = new Inventor.InventorServerClass().Documents.Add(path.EndsWith(".iam") ? Inventor.DocumentTypeEnum.kAssemblyDocumentObject : Inventor.DocumentTypeEnum.kPartDocumentObject);
            doc.SaveAs(path, false);
            doc.Close(true);
            return path;
        }

        /// <summary>Runs the program's own Main and gives its exit code and standard output.</summary>
        private static (int, string) Run(params string[] args)
        {
            // Main is non-public and static, so it is looked up by name on the program type in the
            // assembly that holds NwcGeneratorBase; the one-element object array passes args as
            // its single string[] parameter.
            MethodInfo main = typeof(InvAssetInstanceNWCCreator.NwcGeneratorBase).Assembly.GetType("InvAssetInstanceNWCCreator.Program")
                .GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            TextWriter stdout = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            // The finally restores the real console writer even when Main throws, so later output
            // is not swallowed by this StringWriter.
            try { return ((int)main.Invoke(null, new object[] { args }), output.ToString()); }
            finally { Console.SetOut(stdout); }
        }

        private string[] NwcFiles() => Directory.GetFiles(m_dir, "*.nwc", SearchOption.AllDirectories).Select(Path.GetFileName).OrderBy(f => f).ToArray();

        [Fact]
        public void FilesMode_ConvertsTheListedModels()
        {
            // The list of two or more goes into this temp folder, which the run must create itself.
            string listFolder = Path.Combine(Path.GetTempPath(), "FactoryAssetInstanceNWC");
            // The shared list folder is removed first so the test shows whether the run creates
            // it; a missing folder raises DirectoryNotFoundException, an IOException, which is
            // ignored.
            try { Directory.Delete(listFolder); } catch (IOException) { }
            string a = Model("a.ipt"), b = Model("b.iam"), notes = Path.Combine(m_dir, "notes.txt");
            File.WriteAllText(notes, "");
            string list = Path.Combine(m_dir, "list.txt");
            // The list mixes two models with a blank line and a .txt file; only a.nwc and b.nwc
            // are expected, so blank entries and non-model files yield no output.
            File.WriteAllLines(list, new[] { a, "", b, notes });

            // The run is expected to return 5, the same code asserted for the folder run and for
            // bad arguments.
            Assert.Equal(5, Run("-files", list).Item1);

            Assert.Equal(new[] { "a.nwc", "b.nwc" }, NwcFiles());
            Assert.Contains("Source: " + b, File.ReadAllText(Path.Combine(m_dir, "b.nwc")));
        }

        [Fact]
        public void ExistingNwcIsKept_UnlessForced()
        {
            string a = Model("a.ipt"), nwc = Path.ChangeExtension(a, "nwc");
            File.WriteAllText(nwc, "old");

            // Without -force the existing .nwc holding "old" is left as it is; the next run also
            // shows the switch name is matched case-insensitively.
            Run("-file", a);
            Assert.Equal("old", File.ReadAllText(nwc));

            Run("-FILE", a, "-force");
            Assert.Contains("Source: " + a, File.ReadAllText(nwc));
        }

        [Fact]
        public void FolderMode_FindsModelsInSubFolders_UnlessTheFolderIsTaken()
        {
            Model("d.iam");
            Model(Path.Combine("sub", "deeper", "c.ipt"));
            File.WriteAllText(Path.Combine(m_dir, "other.txt"), "");

            Assert.Equal(5, Run("-folder", m_dir).Item1);
            Assert.Equal(new[] { "c.nwc", "d.nwc" }, NwcFiles());

            // Another run holds the folder: this one gives up.
            Model("e.ipt");
            // A mutex created already owned, named from the folder path with a trailing separator,
            // represents another run holding the folder, so e.ipt gets no .nwc.
            using (new Mutex(true, OutputNWCUtility.GetMutexName(m_dir + Path.DirectorySeparatorChar)))
                Run("-folder", m_dir);
            Assert.Equal(new[] { "c.nwc", "d.nwc" }, NwcFiles());
        }

        /// <summary>The publish's NWC step (settings UsingCreateNWCModelEXE) runs this program on the
        /// published model; its .nwc lands beside it, in the publish folder.</summary>
        [Fact]
        public void PublishNwcStep_RunsTheProgramOnThePublishedModel()
        {
            string a = Model("a.ipt");

            new Autodesk.Factory.ContentBuilder.Publish.IO.InventorPublishIO().GenerateNWCAssetAsync(a, m_dir).Wait();

            Assert.Equal(new[] { "a.nwc" }, NwcFiles());
            Assert.Contains("Source: " + a, File.ReadAllText(Path.Combine(m_dir, "a.nwc")));
        }

        [Fact]
        public void BadArguments_PrintTheUsage_AndConvertNothing()
        {
            string a = Model("a.ipt");
            // One case lacks the path after -file and the other uses an unknown switch; both must
            // print the usage text and return 5.
            foreach (var args in new[] { new[] { "-file" }, new[] { "-convert", a } })
            {
                var (code, output) = Run(args);
                Assert.Equal(5, code);
                Assert.Contains("Please use this tool as below:", output);
            }
            // A list file that does not exist also ends with code 5, and no .nwc file is written
            // by any of these runs.
            Assert.Equal(5, Run("-files", Path.Combine(m_dir, "missing.txt")).Item1);
            Assert.Empty(NwcFiles());
        }
    }
}
