/*
 * Tests for an updater program, run once as its own process and otherwise through ProgramRunner.
 * ProgramRunner builds the program's Program object from the given arguments and sets its server
 * field, so that private steps can be called by name. Each test has its own temporary directory,
 * which Dispose deletes with everything in it. The process test checks argument handling through
 * standard error and the exit code. The OLE test saves a part with ProgramRunner.Model, runs the
 * step, and reopens the file to read the links.
 */
using System;
using System.IO;
using Inventor;
using Xunit;

namespace Factory.Tests.Programs
{
    public class InvAssetUpdaterTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test starts with an empty directory
        /// of its own.
        /// </summary>
        private readonly string m_dir = ProgramRunner.TempDir();
        public void Dispose() => Directory.Delete(m_dir, true);

        private static ProgramRunner Program(params string[] args)
        {
            var program = new ProgramRunner(typeof(Autodesk.Factory.InvAssetUpdater.AssemblyResolver).Assembly, "Autodesk.Factory.InvAssetUpdater.Program", args);
            // Without this the program has no server, and the steps called next would have none to
            // work with.
            program.Connect();
            return program;
        }

        /// <summary>The caller reads the result from the exit code (5 on success, 0 after an error).</summary>
        [Fact]
        public void Main_EndsWithItsOwnExitCode()
        {
            // The program starts with no arguments, so the argument check fails.
            var start = new System.Diagnostics.ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Autodesk.Factory.InvAssetUpdater.exe"))
            { UseShellExecute = false, WorkingDirectory = m_dir, RedirectStandardError = true, RedirectStandardOutput = true };
            using (var process = System.Diagnostics.Process.Start(start))
            {
                // Standard error is read to the end before waiting, so a full pipe cannot block
                // the child.
                string errors = process.StandardError.ReadToEnd();
                process.WaitForExit();
                Assert.Contains("Invalid number of arguments", errors);
                Assert.Equal(0, process.ExitCode);
            }
        }

        // Reading the connector class itself (008's AssetConnectorInformation.Read) names WPF's
        // MessageBoxButton/MessageBoxImage, which Mono cannot load: that part is followed through the
        // code (README), only the paths before it run here.
        [Fact]
        public void GetConnectorClassName_IsEmptyForAMissingFile()
        {
            // The path names a file that is never created.
            Assert.Equal("", Program(Path.Combine(m_dir, "None.ipt")).Call("GetConnectorClassName"));
        }

        [Fact]
        public void UpdateOLELinks_PointsLinksOfTheOldAssetNameAtTheComponentsName()
        {
            string part = ProgramRunner.Model(Path.Combine(m_dir, "NewPump.ipt"), fill: doc =>
            {
                doc.ReferencedOLEFileDescriptors.Add(Path.Combine(m_dir, "OldPump_2d.dwg"), OLEDocumentTypeEnum.kOLEDocumentLinkObject);
                doc.ReferencedOLEFileDescriptors.Add(Path.Combine(m_dir, "Manual.pdf"), OLEDocumentTypeEnum.kOLEDocumentLinkObject);
            });

            // The arguments are the part's path and the old asset name. For example,
            // OldPump_2d.dwg begins with OldPump and becomes NewPump_2d.dwg, while Manual.pdf does
            // not match and stays as it is.
            Program(part, "OldPump").Call("UpdateOLELinks");

            var links = new System.Collections.Generic.List<string>();
            foreach (ReferencedOLEFileDescriptor link in new InventorServerClass().Documents.Open(part).ReferencedOLEFileDescriptors)
                links.Add(link.FullFileName);
            // Assert.Equal compares sequences in order, so the links must also keep their order.
            Assert.Equal(new[] { Path.Combine(m_dir, "NewPump_2d.dwg"), Path.Combine(m_dir, "Manual.pdf") }, links);
        }
    }
}
