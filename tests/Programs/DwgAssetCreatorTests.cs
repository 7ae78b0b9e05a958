/*
 * Drives the 2D drawing creator program step by step through ProgramRunner and reads the resulting
 * DWG back through the drawing database to compare line endpoints. Pump builds a part with a 10 by
 * 4 rectangle whose width is the Length parameter, and Lines lists the lines of a named block as
 * "x,y x,y" strings. Generate writes an options XML, then calls ReadOptionsInformation, sets the
 * server field and calls Generate2dAsset, in that order. Further tests cover the per-variant
 * parallel path and picking the UI culture from an ini file's language.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Factory.Core.AssetPublish.Objects;
using Autodesk.Factory.Core.AssetPublish.Utilities;
using Autodesk.Factory.Core.AssetService.Objects;
using Autodesk.Factory.Core.Dwg;
using System.Threading;
using Inventor;
using Line = Autodesk.AutoCAD.DatabaseServices.Line;
using Transaction = Autodesk.AutoCAD.DatabaseServices.Transaction;
using Xunit;

namespace Factory.Tests.Programs
{
    public class DwgAssetCreatorTests : IDisposable
    {
        private readonly string m_dir = ProgramRunner.TempDir();
        public void Dispose() => Directory.Delete(m_dir, true);

        /// <summary>
        /// Every runner here is given the same opts.xml in the test folder, which Generate writes
        /// before the options are read.
        /// </summary>
        private ProgramRunner Program() => new ProgramRunner(typeof(Autodesk.Factory.DwgAssetCreator.AssemblyResolver).Assembly,
            "Autodesk.Factory.DwgAssetCreator.Program", Path.Combine(m_dir, "opts.xml"));

        /// <summary>A part with a 10 x 4 cm rectangle in sketch "Outline", its width dimensioned as parameter Length, and a
        /// line across it in a second sketch.</summary>
        internal static string Pump(string path) => ProgramRunner.Model(path, fill: doc =>
        {
            PartComponentDefinition definition = ((PartDocument)doc).ComponentDefinition;
            TransientGeometry g = new InventorServerClass().TransientGeometry;
            PlanarSketch outline = definition.Sketches.Add(null);
            outline.Name = "Outline";
            SketchLine bottom = outline.SketchLines.AddByTwoPoints(g.CreatePoint2d(0, 0), g.CreatePoint2d(10, 0));
            outline.SketchLines.AddByTwoPoints(g.CreatePoint2d(10, 0), g.CreatePoint2d(10, 4));
            outline.SketchLines.AddByTwoPoints(g.CreatePoint2d(10, 4), g.CreatePoint2d(0, 4));
            outline.SketchLines.AddByTwoPoints(g.CreatePoint2d(0, 4), g.CreatePoint2d(0, 0));
            // The width dimension's parameter is renamed Length so a variant value for Length
            // resizes the rectangle: 150 mm moves the right edge from x = 10 to x = 15.
            outline.DimensionConstraints.AddTwoPointDistance(bottom.StartSketchPoint, bottom.EndSketchPoint, DimensionOrientationEnum.kHorizontalDim, g.CreatePoint2d(5, -1)).Parameter.Name = "Length";
            // A second sketch with a line from 2,2 to 8,2; it must not appear in the drawing when
            // the Outline sketch is named.
            definition.Sketches.Add(null).SketchLines.AddByTwoPoints(g.CreatePoint2d(2, 2), g.CreatePoint2d(8, 2));
        });

        /// <summary>The lines of a block of the drawing, read through the drawing database.</summary>
        internal static string[] Lines(string dwg, string block)
        {
            // No default drawing is built and no document is attached; the file is then read with
            // shared read access.
            using (var database = new Database(false, true))
            {
                database.ReadDwgFile(dwg, FileShare.Read, true, null);
                using (Transaction transaction = database.TransactionManager.StartTransaction())
                {
                    var record = (BlockTableRecord)transaction.GetObject(((BlockTable)transaction.GetObject(database.BlockTableId, OpenMode.ForRead))[block], OpenMode.ForRead);
                    // Only Line entities are kept, and coordinates use default number formatting,
                    // so 10.0 prints as 10 and the expected strings use whole numbers.
                    return record.Cast<ObjectId>().Select(id => transaction.GetObject(id, OpenMode.ForRead)).OfType<Line>()
                        .Select(l => l.StartPoint.X + "," + l.StartPoint.Y + " " + l.EndPoint.X + "," + l.EndPoint.Y).ToArray();
                }
            }
        }

        private ProgramRunner Generate(string options, InventorServer server = null)
        {
            // The model path in the XML comes from Pump, so every call rebuilds the part; options
            // is inserted verbatim inside the root element to add a sketch name, block name or
            // variant values.
            File.WriteAllText(Path.Combine(m_dir, "opts.xml"), "<Publish2dDWGOptions><AssetName>Pump</AssetName><AssetModelFileName>" + Pump(Path.Combine(m_dir, "Pump.ipt")) +
                "</AssetModelFileName><AssetVariantName>Large</AssetVariantName><AssetVariantBaseFileName>" + Path.Combine(m_dir, "Pump_Large") + "</AssetVariantBaseFileName>" +
                options + "</Publish2dDWGOptions>");
            ProgramRunner program = Program();
            program.Call("ReadOptionsInformation");
            // A caller-supplied server lets a test keep a document open in it beforehand;
            // otherwise a new server is used.
            program.Set("m_serverApp", server ?? new InventorServerClass());
            program.Call("Generate2dAsset");
            return program;
        }

        [Fact]
        public void Generate2dAsset_DrawsTheNamedSketchOfTheModel()
        {
            Generate("<ViewSketchName>Outline</ViewSketchName>");

            // Model space holds only the four rectangle edges, in sketch order; the line from the
            // other sketch is absent.
            Assert.Equal(new[] { "0,0 10,0", "10,0 10,4", "10,4 0,4", "0,4 0,0" }, Lines(Path.Combine(m_dir, "Pump_Large.dwg"), BlockTableRecord.ModelSpace));
        }

        /// <summary>Without a sketch the drawing is the model's outline in plan, with the variant's values, in the variant's
        /// block; a model already open in the server stays open with its own values.</summary>
        [Fact]
        public void Generate2dAsset_TheVariantsValuesAndBlockNameReachTheDrawing()
        {
            var server = new InventorServerClass();
            var open = (PartDocument)server.Documents.Open(Pump(Path.Combine(m_dir, "Pump.ipt")));

            Generate("<VariantBlockName>Pump_Large</VariantBlockName><VariantParameters><item><key><string>Length</string></key><value><string>150 mm</string></value></item></VariantParameters>", server);

            string dwg = Path.Combine(m_dir, "Pump_Large.dwg");
            // 150 mm against the sketch's 10 (centimetres, the server's internal length unit) puts
            // the right edge at x = 15, and all lines go into the Pump_Large block.
            Assert.Equal(new[] { "0,0 15,0", "15,0 15,4", "15,4 0,4", "0,4 0,0" }, Lines(dwg, "Pump_Large"));
            Assert.Empty(Lines(dwg, BlockTableRecord.ModelSpace));
            // The document that was already open must be the one handed back and still hold Length
            // 10, so the variant's value did not alter it.
            Assert.Same(open, server.Documents.Open(Path.Combine(m_dir, "Pump.ipt")));
            Assert.Equal(10.0, open.ComponentDefinition.Parameters["Length"]._Value);
        }

        /// <summary>The publish's parallel path runs this program once per variant on the variant's options and gives the runs
        /// that failed (here the licence is never reached: no Inventor.ini), each variant reporting its progress. (Raising the
        /// failures needs the publish context, which holds a WPF image: followed through the code.)</summary>
        [Fact]
        public void ParallelGeneration_RunsTheProgramPerVariantAndGivesTheFailedOnes()
        {
            // The publish utilities implementation is static and shared, so it is saved first and
            // restored in finally for other tests.
            IPublishUtilities before = PublishUtilitiesWrapper.Implementation;
            try
            {
                PublishUtilitiesWrapper.Implementation = new MgdPublishUtility();
                var variants = new List<Variant> { new Variant { VariantName = "Small" }, new Variant { VariantName = "Large" } };
                var options = new Publish2dDWGOptions { AssetFamilyFolder = m_dir, AssetName = "Pump", AssetModelFileName = Pump(Path.Combine(m_dir, "Pump.ipt")) };
                var controller = new AssetDwgGenerationController(variants, options, null);
                int progress = 0;

                // RunGenerator is non-public, so it is called by reflection with a callback that
                // counts progress reports, expected once per variant.
                var failed = (List<VariantParallelProcessData>)typeof(AssetDwgGenerationController).GetMethod("RunGenerator", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(controller, new object[] { (Action)(() => progress++) });

                Assert.Equal(2, progress);
                // Both variants fail here, and the failed list keeps the variants' input order.
                Assert.Equal(new[] { "Small", "Large" }, failed.Select(v => v.VariantName));
                // Each run read its own options file: its trace is named after the variant's drawing and kept on failure.
                Assert.Contains("Variant 'Large'", File.ReadAllText(Path.Combine(m_dir, "Pump_Large.trace")));
                // No .exitStatus file is left in the family folder after the runs.
                Assert.Empty(Directory.GetFiles(m_dir, "*.exitStatus"));
            }
            finally { PublishUtilitiesWrapper.Implementation = before; }
        }

        [Theory]
        [InlineData("DEU", true, "de-DE")]
        [InlineData("XYZ", false, null)]
        [InlineData(null, false, null)]
        public void UICulture_ComesFromTheInventorIniLanguage(string language, bool set, string culture)
        {
            // The ini's first section also sets DefaultLanguage, to ENU; only the installation
            // options section must decide. DEU gives de-DE and true, while an unknown code or no
            // file returns false and leaves the culture unchanged.
            if (language != null)
                File.WriteAllText(Path.Combine(m_dir, "Inventor.ini"), "[Other]\nDefaultLanguage=ENU\n[Autodesk Inventor Installation Options]\nDefaultLanguage=" + language + "\n");
            ProgramRunner program = Program();
            program.Set("m_InventorServerDir", m_dir);
            // The thread's UI culture is saved and put back in finally because the call may change
            // it for the whole thread.
            CultureInfo before = Thread.CurrentThread.CurrentUICulture;
            try
            {
                Assert.Equal(set, (bool)program.Call("SetUICultureFromInventorIniFile"));
                Assert.Equal(culture ?? before.Name, Thread.CurrentThread.CurrentUICulture.Name);
            }
            finally { Thread.CurrentThread.CurrentUICulture = before; }
        }
    }
}
