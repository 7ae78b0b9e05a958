/*
 * Calls the 3D asset creator program's steps directly through ProgramRunner and starts its
 * executable once to see how it ends when the licence is refused. Program fills in the common
 * publish information (name Pump, a work folder, the DWG path and millimetre units) and saves it
 * as info.xml. It then reads the file back through ReadPublishInformation and sets the server
 * field, so each test supplies only the shape options. Warning reads the part-creation warning
 * flag, and PublishSet opens a saved part and picks out its publish property set.
 */
using System;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Factory.Core.AssetPublish.Objects;
using Autodesk.Factory.Core.AssetService.Objects;
using Autodesk.Factory.Core.AssetService.Utility;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.Core.Data.FactoryDataModel.Enumerations;
using Autodesk.Factory.Core.Utilities;
using Xunit;

namespace Factory.Tests.Programs
{
    /// <summary>016 behind the licence handshake: its own Program object with the stand-in server, its
    /// steps called as Main calls them. The publish step holds a publish context whose thumbnail is a WPF
    /// image: it is followed through the code (README).</summary>
    public class InvAssetCreatorTests : IDisposable
    {
        private readonly string m_dir = ProgramRunner.TempDir();
        public void Dispose() => Directory.Delete(m_dir, true);

        private ProgramRunner Program(Acad3dAssetPublishInformation info)
        {
            info.AssetName = "Pump";
            info.WorkingDirectoryPath = Directory.CreateDirectory(Path.Combine(m_dir, "work")).FullName;
            info.DwgFilePath = Path.Combine(m_dir, "Pump.dwg");
            // Document and extrusion units are both set to millimetres by one chained assignment;
            // every test's sizes are given against these units.
            info.DocumentUnit = info.ExtrusionUnit = LengthUnit.MillimetreLengthUnits;
            info.SaveToXml(Path.Combine(m_dir, "info.xml"));
            var program = new ProgramRunner(typeof(Autodesk.Factory.InvAssetCreator.ACADPublisherContext).Assembly,
                "Autodesk.Factory.InvAssetCreator.Program", Path.Combine(m_dir, "info.xml"));
            // The information is read before the server field is set, and the steps are called
            // afterwards, so the runner sees the same state Main builds before creating the asset.
            program.Call("ReadPublishInformation");
            program.Set("m_InventorServer", new Inventor.InventorServerClass());
            return program;
        }

        private static bool Warning(ProgramRunner program) => (bool)program.Get("m_bPartCreationWarnings");

        private static Inventor.PropertySet PublishSet(string part) =>
            new Inventor.InventorServerClass().Documents.Open(part).PropertySets.Cast<Inventor.PropertySet>().Single(s => s.Name == "Factory Asset Publish");

        /// <summary>Started as README shows: the stand-in server refuses the licence, the program ends as on
        /// a failed connection, status 0 in the working folder (its finally kills the process).</summary>
        [Fact]
        public void Start_EndsAtTheRefusedHandshakeWithStatusZero()
        {
            Program(new Acad3dAssetPublishInformation { CreateExtrusion = true, maxX = 100, maxY = 50, ExtrusionHeight = 20 });
            // The info path is quoted so a temporary path with spaces stays one argument; standard
            // error is redirected so the refusal message can be checked.
            var start = new System.Diagnostics.ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Autodesk.Factory.InvAssetCreator.exe"), "\"" + Path.Combine(m_dir, "info.xml") + "\"")
            { UseShellExecute = false, WorkingDirectory = m_dir, RedirectStandardError = true, RedirectStandardOutput = true };
            using (var process = System.Diagnostics.Process.Start(start))
            {
                // Standard error is read to its end before WaitForExit so the child cannot stall
                // on a full pipe.
                string errors = process.StandardError.ReadToEnd();
                process.WaitForExit();
                Assert.Contains("licence", errors);
            }
            // The refused handshake leaves status 0 as Pump.exitStatus in the work folder, and no
            // part is written.
            Assert.Equal("0", File.ReadAllText(Path.Combine(m_dir, "work", "Pump.exitStatus")));
            Assert.False(File.Exists(Path.Combine(m_dir, "Pump.ipt")));
        }

        [Fact]
        public void BoundingBox_ExtrudedPartWithItsPublishProperties_Success()
        {
            ProgramRunner program = Program(new Acad3dAssetPublishInformation { CreateExtrusion = true, maxX = 100, maxY = 50, ExtrusionHeight = 20 });

            // The part must be created before publish properties can be added to it.
            program.Call("CreateInventorAsset");
            program.Call("AddPublishPropertiesToInventorDocument");

            Assert.False(Warning(program));   // Main: exit status 5
            Inventor.PropertySet set = PublishSet(Path.Combine(m_dir, "Pump.ipt"));
            // The publish set must name the landing surface XY Plane and carry an
            // InstanceProperties entry.
            Assert.Equal("XY Plane", set.Cast<Inventor.Property>().Single(p => p.Name == "LandingSurface").Value);
            Assert.Contains(set.Cast<Inventor.Property>(), p => p.Name == "InstanceProperties");
        }

        /// <summary>The info file carries the simulation category, which the publish properties then hold.</summary>
        [Fact]
        public void InfoFile_SimulationCategoryReachesThePublishProperties()
        {
            var info = new Acad3dAssetPublishInformation { CreateExtrusion = true, maxX = 100, maxY = 50, ExtrusionHeight = 20 };
            // A Buffer category with Capacity 12; both are read back from the saved part through
            // the publish utility's data model.
            info.SimulationProperty.Add(new SimulationCategoryData { Category = SimulationCategory.Buffer, Values = { ["Capacity"] = "12" } });
            ProgramRunner program = Program(info);

            program.Call("CreateInventorAsset");
            program.Call("AddPublishPropertiesToInventorDocument");

            var read = new AssetPropertiesDataModel();
            new MgdPublishUtility().GetAssetPropertiesDataModel(new Inventor.InventorServerClass().Documents.Open(Path.Combine(m_dir, "Pump.ipt")), read);
            Assert.Equal(SimulationCategory.Buffer, read.DefinitionPropertiesDataModel.SimulationPropeties.CurrentCategory.Category);
            Assert.Equal("12", read.DefinitionPropertiesDataModel.SimulationPropeties.CurrentCategory.Values["Capacity"]);
        }

        [Fact]
        public void FlatBox_GoesThroughIgesAndAZeroVolumePartIsAWarning()
        {
            string drawing = Path.Combine(m_dir, "Pump3d.dwg");
            var db = new Database();
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var model = (BlockTableRecord)((BlockTable)db.BlockTableId.GetObject(OpenMode.ForRead))[BlockTableRecord.ModelSpace].GetObject(OpenMode.ForWrite);
                model.AppendEntity(new Line(new Point3d(0, 0, 0), new Point3d(100, 0, 0)));
                tr.Commit();
            }
            db.SaveAs(drawing, DwgVersion.Current);
            ProgramRunner program = Program(new Acad3dAssetPublishInformation
            {
                CreateExtrusion = true, maxX = 100, maxY = 0.0005, ExtrusionHeight = 20, DwgFor3DFilePath = drawing,
                AcTranslatorsPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AcTranslator.exe")
            });

            program.Call("CreateInventorAsset");

            // The IGES file must hold the line as entity type 110, a line in that standard, from
            // 0,0,0 to 100,0,0.
            Assert.Contains("110,0.0,0.0,0.0,100.0,0.0,0.0;", File.ReadAllText(Path.Combine(m_dir, "Pump.igs")));
            Assert.True(File.Exists(Path.Combine(m_dir, "Pump.ipt")));
            Assert.True(Warning(program));   // a line encloses nothing: Main's exit status 7
        }

        [Fact]
        public void FlatBox_WithoutItsDrawingFor3D_Fails()
        {
            // maxY is left at its default of zero, so the box is flat and needs the 3D drawing; a
            // path to a file that does not exist must raise ArgumentException.
            ProgramRunner program = Program(new Acad3dAssetPublishInformation { CreateExtrusion = true, maxX = 100, ExtrusionHeight = 20, DwgFor3DFilePath = Path.Combine(m_dir, "none.dwg") });
            Assert.Throws<ArgumentException>(() => program.Call("CreateInventorAsset"));
        }

        [Fact]
        public void KeepOriginal3D_CopiesTheComponentIntoThePartThatIsOpenedNext()
        {
            string asset = Directory.CreateDirectory(Path.Combine(m_dir, "Library", "BeltPump")).FullName;
            ProgramRunner.Model(Path.Combine(asset, "BeltPump.ipt"));
            FamilySerializer.SaveFamilyToXml(new Family { Id = Guid.NewGuid(), Component = "BeltPump.ipt" }, Path.Combine(asset, "Family.xml"));
            // With KeepOriginal3D the part comes from BeltPump.ipt in the library folder, and the
            // test looks for the result at Pump.ipt in the test folder rather than at
            // OutputAssetFullPath.
            ProgramRunner program = Program(new Acad3dAssetPublishInformation { KeepOriginal3D = true, OriginalAssetFoler = asset, OutputAssetFullPath = Path.Combine(m_dir, "out", "Pump.ipt") });

            program.Call("CreateInventorAsset");
            program.Call("AddPublishPropertiesToInventorDocument");

            Assert.False(Warning(program));
            Assert.Contains(PublishSet(Path.Combine(m_dir, "Pump.ipt")).Cast<Inventor.Property>(), p => p.Name == "InstanceProperties");
        }
    }
}
