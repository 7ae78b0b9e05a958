// Example host for the Inventor add-in (part 010): creates the stand-in application, activates the
// add-in, opens the layout named on the command line, answers the file dialog with the path given
// on the command line (and picks of a planar face with the face given there) and executes the command
// named there.
//   InventorAddIn new <layout.iam>                       makes a layout: an assembly with one placed part
//   InventorAddIn <layout.iam> <command> [<file>]        runs a command of the add-in on the layout
//   InventorAddIn <layout.iam> <command> <file> <x,y,z,nx,ny,nz>   ... picking the face at x,y,z with that normal (cm)
using System;
using System.IO;
using Autodesk.Factory.Core.AssetService.Objects;
using Autodesk.Factory.Core.AssetService.Utility;
using Autodesk.Factory.Core.Settings;
using Autodesk.Factory.Design.AddIn;
using Inventor;

namespace InventorAddIn
{
    static class Program
    {
        static int Main(string[] args)
        {
            var app = new InventorServerClass();
            if (args.Length == 2 && args[0] == "new")
                return NewLayout(app, Path.GetFullPath(args[1]));
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: InventorAddIn new <layout.iam> | InventorAddIn <layout.iam> <command> [<file>]");
                return 2;
            }

            var addIn = new FactoryAddInServer();
            addIn.Activate(new ApplicationAddInSiteObject(app), true);
            app.Documents.Open(Path.GetFullPath(args[0]));
            if (args.Length > 2)
                app.FileDialogAnswer = Path.GetFullPath(args[2]);
            if (args.Length > 3)
            {
                double[] face = Array.ConvertAll(args[3].Split(','), v => double.Parse(v, System.Globalization.CultureInfo.InvariantCulture));
                app.PickAnswer = app.TransientGeometry.CreatePlane(app.TransientGeometry.CreatePoint(face[0], face[1], face[2]),
                    app.TransientGeometry.CreateVector(face[3], face[4], face[5]));
            }

            ControlDefinition command = app.CommandManager.ControlDefinitions[args[1]];
            if (command == null)
            {
                Console.Error.WriteLine("The add-in has no command " + args[1] + ".");
                return 1;
            }
            Console.WriteLine("Executing " + command.InternalName + " on " + args[0]);
            command.Execute();
            if (args.Length > 2 && File.Exists(args[2]))
                Console.WriteLine(args[2] + ": " + new FileInfo(args[2]).Length + " bytes");
            addIn.Deactivate();
            return 0;
        }

        static int NewLayout(InventorServerClass app, string file)
        {
            string folder = Path.GetDirectoryName(file);
            Directory.CreateDirectory(folder);

            // An asset library beside the layout, with one family (its folder, Family.xml and model), registered
            // in the user's asset library settings, which the add-in reads when it starts.
            string library = Path.Combine(folder, "Library");
            string familyFolder = Directory.CreateDirectory(Path.Combine(library, "Conveyors", "Conveyor")).FullName;
            var family = new Family { Id = Guid.NewGuid(), Name = "Conveyor", Version = "1", Component = "Conveyor.ipt" };
            FamilySerializer.SaveFamilyToXml(family, Path.Combine(familyFolder, "Family.xml"));
            var part = app.Documents.Add(DocumentTypeEnum.kPartDocumentObject);
            string partFile = Path.Combine(familyFolder, family.Component);
            part.SaveAs(partFile, false);
            part.Close(true);
            var settings = AssetLibrarySettings.Load();
            settings.Libraries.RemoveAll(l => string.Equals(l.Path, library, StringComparison.OrdinalIgnoreCase));
            settings.Libraries.Add(new AssetLibrarySetting { Name = "Example library", Path = library });
            settings.Save();

            // The family's model placed with instance data naming the family: an asset of the layout.
            var layout = (AssemblyDocument)app.Documents.Add(DocumentTypeEnum.kAssemblyDocumentObject);
            var occurrence = layout.ComponentDefinition.Occurrences.Add(partFile, app.TransientGeometry.CreateMatrix());
            occurrence.AttributeSets.Add("com.autodesk.inventor.NWMFactory").Add("ObjectData", ValueTypeEnum.kStringType,
                "<Inventor_Factory><ObjectData Type=\"38\" Version=\"3\"><Id VAL=\"" + Guid.NewGuid() +
                "\"/><InstanceType VAL=\"3\"/><ComponentType VAL=\"0\"/><FamilyId VAL=\"" + family.Id +
                "\"/><FamilyName VAL=\"" + family.Name + "\"/><FamilyVersion VAL=\"" + family.Version +
                "\"/></ObjectData></Inventor_Factory>");
            layout.SaveAs(file, false);
            Console.WriteLine("Layout " + file + " with " + layout.ComponentDefinition.Occurrences.Count + " occurrence, an asset of "
                + family.Name + " from " + library + " (in " + AssetLibrarySettings.SettingsFilePath + ")");
            return 0;
        }
    }
}
