// Does the host's part for the asset connector properties dialog: an Inventor stand-in server, a part
// document with parameters, a connector-class library; then opens the dialog twice on the saved file.
// Usage: ConnectorDialog <work folder> [--auto <screenshot prefix>]
// With --auto, a timer plays the user: it adds one property in the dialog, takes a screenshot
// (ImageMagick import) and presses OK; the second opening is shot and cancelled.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Factory.Common.MachineKit;
using Autodesk.Factory.Core.AssetService.Objects;
using Autodesk.Factory.Core.Main;
using Inventor;

static class Program
{
    const string ConnectorClassXml =
@"<connector_class>
  <length connector_name=""Inlet"" value_source=""Parameter"">Length</length>
  <width connector_name=""Inlet"">Width</width>
  <width connector_name=""Outlet"" belt_side=""Left"">Width</width>
  <speed connector_name=""Outlet"" belt_side=""Right"" value_source=""Constant"" value=""2.5"">Speed</speed>
</connector_class>";

    [STAThread]
    static int Main(string[] args)
    {
        string work = Path.GetFullPath(args.Length > 0 ? args[0] : "connector-dialog-try");
        string shots = args.Length > 2 && args[1] == "--auto" ? args[2] : null;
        string library = Path.Combine(work, "Library");
        Directory.CreateDirectory(Path.Combine(library, AssetDataService.ConnectorClassFolderName));
        System.IO.File.WriteAllText(AssetDataService.GetConnectorClassFilePath(library, "Conveyor"), ConnectorClassXml);
        System.IO.File.WriteAllText(AssetDataService.GetConnectorClassFilePath(library, "Robot"), "<connector_class><reach connector_name=\"Tool\">Reach</reach></connector_class>");
        AssetDataService.AddAssetLibrary(new LibraryInfo("Try library", library));

        var server = new InventorServerClass();
        FactoryCore.InventorApplication = server;
        string file = Path.Combine(work, "Conveyor.ipt");
        var part = (PartDocument)server.Documents.Add(DocumentTypeEnum.kPartDocumentObject);
        var parameters = part.ComponentDefinition.Parameters;
        parameters.UserParameters.AddByValue("Length", 200.0, "mm").IsKey = true;
        parameters.UserParameters.AddByValue("Width", 60.0, "mm").IsKey = true;
        // The class was chosen in an earlier session (as the dialog itself saves it).
        var stored = new AssetConnectorInformation(part);
        stored.ConnectorClassName = "Conveyor";
        stored.SetProperty("connector_name", "Inlet");
        stored.Save();
        part.SaveAs(file, false);
        part.Close(true);

        for (int round = 1; round <= 2; round++)
        {
            var doc = server.Documents.Open(file);
            if (shots != null)
                PlayUser(round, shots + round + ".png");
            DialogResult result = ConnectorClassUtil.ShowAssetPropertyForm(doc);
            Console.WriteLine("Dialog " + round + ": " + result);
            if (result == DialogResult.OK)
                doc.Save();
            doc.Close(true);

            var reread = new AssetConnectorInformation(server.Documents.Open(file));
            reread.Read();
            Console.WriteLine("Stored in " + file + ": class " + reread.ConnectorClassName + "; " +
                string.Join(", ", Enumerable.Range(0, reread.PropertyCount).Select(i => reread.GetPropertyName(i) + "=" + reread.GetPropertyValue(i))));
            reread.Document.Close(true);
        }
        return 0;
    }

    /// <summary>Round 1: adds belt_side=Left through the dialog's own controls, shoots, presses OK
    /// (and OK on the issue list if validation shows one). Round 2: shoots and cancels.</summary>
    static void PlayUser(int round, string shot)
    {
        var timer = new Timer { Interval = 1500 };
        int step = 0;
        timer.Tick += (s, e) =>
        {
            var forms = System.Windows.Forms.Application.OpenForms.Cast<Form>().ToList();
            var dialog = forms.FirstOrDefault(f => f.GetType().Name == "AssetPropertyForm");
            var issues = forms.FirstOrDefault(f => f.GetType().Name == "AssetPropertyIssueForm");
            if (issues != null) { ((Button)issues.AcceptButton).PerformClick(); return; }
            if (dialog == null) { timer.Stop(); return; }
            step++;
            if (step == 1 && round == 1)
            {
                dialog.Controls.Find("m_propertyNameComboBox", true)[0].Text = "belt_side";
                dialog.Controls.Find("m_propertyValueComboBox", true)[0].Text = "Left";
                ((Button)dialog.Controls.Find("m_addButton", true)[0]).PerformClick();
            }
            else if (step == 2)
            {
                using (var p = Process.Start("import", "-window root \"" + shot + "\""))
                    p.WaitForExit();
                Console.WriteLine("Screenshot: " + shot);
            }
            else if (step == 3)
            {
                if (round == 1) ((Button)dialog.AcceptButton).PerformClick();
                else dialog.Close();
            }
        };
        timer.Start();
    }
}
