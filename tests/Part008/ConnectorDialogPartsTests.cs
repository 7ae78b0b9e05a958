using System;
using System.Collections;
using System.IO;
using System.Linq;
using Autodesk.Factory.Common.MachineKit;
using Autodesk.Factory.Common.UI;
using Autodesk.Factory.Core.AssetService.Objects;
using Xunit;

namespace Factory.Tests.Part008
{
    /// <summary>
    /// The WinForms pieces of the asset connector properties dialog, made under Mono (Xvfb). The test
    /// project has no WinForms reference, so controls are reached by reflection.
    /// </summary>
    public class ConnectorDialogPartsTests
    {
        private static object Get(object o, string property) => o.GetType().GetProperty(property).GetValue(o);

        [System.Runtime.InteropServices.DllImport("libdl.so.2")]
        private static extern IntPtr dlopen(string file, int mode);

        /// <summary>
        /// The test runner runs shadow copies of the assemblies, away from the stand-in native library
        /// the build put beside them; it is loaded from there first (by its soname the mapped name then finds it).
        /// </summary>
        static ConnectorDialogPartsTests()
        {
            string dir = Path.GetDirectoryName(new Uri(typeof(ConnectorClassComboBox).Assembly.CodeBase).LocalPath);
            dlopen(Path.Combine(dir, "libuser32stub.so"), 2 | 0x100);
        }

        [Fact]
        public void Class_combo_lists_the_library_classes_under_the_library_node()
        {
            string lib = Path.Combine(Path.GetTempPath(), "p008lib" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(lib, AssetDataService.ConnectorClassFolderName));
            try
            {
                foreach (string name in new[] { "Robot", "Conveyor" })
                    System.IO.File.WriteAllText(AssetDataService.GetConnectorClassFilePath(lib, name), "<connector_class/>");
                string libraryName = "Lib" + Guid.NewGuid().ToString("N");
                AssetDataService.AddAssetLibrary(new LibraryInfo(libraryName, lib));

                // Its constructor's user32 calls go to stubs/User32.
                object combo = Activator.CreateInstance(typeof(ConnectorClassComboBox));
                try
                {
                    typeof(ConnectorClassComboBox).GetMethod("AddConnectorClasses", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(combo, null);
                    var libraryNode = ((IEnumerable)Get(Get(combo, "TreeView"), "Nodes")).Cast<object>()
                        .Single(n => ((string)Get(n, "Text")).Contains(libraryName));
                    Assert.Equal(new[] { "Conveyor", "Robot" }, ((IEnumerable)Get(libraryNode, "Nodes")).Cast<object>().Select(n => (string)Get(n, "Text")));
                }
                finally
                {
                    ((IDisposable)combo).Dispose();
                }
            }
            finally
            {
                Directory.Delete(lib, true);
            }
        }

        [Fact]
        public void Issue_form_lists_the_validation_issues()
        {
            var result = new AssetConnectorPropertyValidatingResult();
            result.AddIssue(new AssetConnectorPropertyValidatingIssue { IssueType = IssueType.MissingAssetParameter, IssueMessage = "Width is missing" });
            object form = Activator.CreateInstance(typeof(AssetPropertyIssueForm), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public, null, new object[] { result }, null);
            try
            {
                var box = typeof(AssetPropertyIssueForm).GetField("m_issueTextBox", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(form);
                Assert.Contains("Width is missing", (string)Get(box, "Text"));
            }
            finally
            {
                ((IDisposable)form).Dispose();
            }
        }
    }
}
