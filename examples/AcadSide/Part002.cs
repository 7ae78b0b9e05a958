// Part 002's jobs that run here, on drawings of the stand-in database: floors and layers through
// their handlers, xdata, hide, the Inventor project link, file types, asset tag attributes, data
// migration (sub-layout xrefs), process translation where WPF is present, and at its end the
// host's data-model handler and current handler registry.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Factory.AutoCAD.Core.DataModel;
using Autodesk.Factory.AutoCAD.Core.DwgResources;
using Autodesk.Factory.AutoCAD.DatabaseServices;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.Core.Data.FactoryDataModel.Entities;
using Autodesk.Factory.Core.DataModel;
using Autodesk.Factory.DwgUtils;
using Autodesk.Factory.FactoryHost;

namespace AcadSide
{
    static class Part002
    {
        public static void Run()
        {
            Console.WriteLine("part 002:");
            string folder = Path.Combine(Path.GetTempPath(), "AcadSide002");
            Directory.CreateDirectory(folder);
            string drawing = Path.Combine(folder, "hall.dwg");
            var db = new Database(true, true);
            ObjectId line;
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var nod = (DBDictionary)tr.GetObject(db.NamedObjectsDictionaryId, OpenMode.ForWrite);
                nod.GetFactoryDictionary(OpenMode.ForWrite, tr); // what makes the drawing a factory layout
                var bt = (BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForRead);
                line = ((BlockTableRecord)tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite)).AppendEntity(new Line());
                tr.Commit();
            }

            // Floors: stored in the drawing's factory dictionary by the ACAD floor handler.
            var floors = new FloorHandler();
            floors.AddEntities(db, new FactoryEntity[] { new FactoryFloor { EntityId = "f1", Name = "Ground" }, new FactoryFloor { EntityId = "f2", Name = "Mezzanine" } });
            floors.UpdateEntities(db, new FactoryEntity[] { new FactoryFloor { EntityId = "f2" } }, new FactoryEntity[] { new FactoryFloor { EntityId = "f2", Name = "Upper deck" } });
            floors.DeleteEntities(db, new FactoryEntity[] { new FactoryFloor { EntityId = "f1" } });

            // Xdata and hide.
            XDataUtilities.SetObjectInXData(line, "FACT_EXAMPLE", DxfCode.ExtendedDataAsciiString, "Station", "Weld-1");
            line.HideObject(true);

            // The Inventor project link, stored relative to the drawing.
            string project = Path.Combine(folder, "plant.ipj");
            File.WriteAllText(project, "");
            db.SaveAs(drawing, DwgVersion.Current);
            DwgInvUtils.SetInventorProjectFile(db, project);
            db.SaveAs(drawing, DwgVersion.Current);
            File.WriteAllText(Path.Combine(folder, "hall_3d.dwg"), "");

            var read = new Database(false, true);
            read.ReadDwgFile(drawing, FileShare.Read, true, null);
            Console.WriteLine("  floors: " + string.Join(", ", floors.GetAllEntities(read).Select(f => f.EntityId + " " + f.Name)));
            ObjectId readLine = read.GetObjectId(false, line.Handle, 0);
            Console.WriteLine("  xdata Station: " + XDataUtilities.GetNamedStringInXData(readLine, "FACT_EXAMPLE", "Station"));
            Console.WriteLine("  line visible: " + ((Entity)readLine.GetObject(OpenMode.ForRead)).Visible + ", isolated xdata: " + XDataUtilities.HasXData(readLine, "AEC_ISOLATEDOBJECTS_XDATA"));
            Console.WriteLine("  project file: " + DwgInvUtils.GetInventorProjectFile(read));
            foreach (string name in new[] { "hall.dwg", "hall_3d.dwg", "plant.ipj" })
                Console.WriteLine("  file type of " + name + ": " + Path.Combine(folder, name).GetFactoryFileType());

            // Layers through the ACAD layer handler.
            var layers = new LayerHandler();
            layers.AddEntities(read, new FactoryEntity[] { new FactoryLayerModel { Name = "Robots", LayerName = "Robots", LayerOn = true, LayerColor = new FactoryLayerColor(255, 128, 0) } });
            layers.UpdateEntities(read, new FactoryEntity[] { new FactoryLayerModel { LayerName = "Robots" } },
                new FactoryEntity[] { new FactoryLayerModel { LayerName = "Robots", LayerOn = false, LayerColor = new FactoryLayerColor(0, 0, 255) } });
            var robots = ((LayerTable)read.LayerTableId.GetObject(OpenMode.ForRead))["Robots"];
            var model = (FactoryLayerModel)layers.GetEntities(new List<object> { robots }).Single();
            Console.WriteLine("  layer " + model.LayerName + ": on " + model.LayerOn + ", colour " + model.LayerColor.Red + "," + model.LayerColor.Green + "," + model.LayerColor.Blue);

            // An asset block gets its tag attributes under its geometry.
            ObjectId press;
            using (var tr = read.TransactionManager.StartTransaction())
            {
                var bt = (BlockTable)tr.GetObject(read.BlockTableId, OpenMode.ForWrite);
                var block = new BlockTableRecord { Name = "Press" };
                var blockId = bt.Add(block);
                block.AppendEntity(new Line(new Autodesk.AutoCAD.Geometry.Point3d(0, 0, 0), new Autodesk.AutoCAD.Geometry.Point3d(100, 50, 0)));
                var reference = new BlockReference(new Autodesk.AutoCAD.Geometry.Point3d(0, 0, 0), blockId);
                press = AssetUtils.AddBlockReference(read, reference, tr);
                AssetUtils.AddAttributeReference(read, tr, reference, block, false);
                tr.Commit();
            }
            AssetUtils.UpdateAssetTagAttributeReference(read, press, "P-7", "North bay");
            foreach (ObjectId a in ((BlockReference)press.GetObject(OpenMode.ForRead)).AttributeCollection)
            {
                var attribute = (AttributeReference)a.GetObject(OpenMode.ForRead);
                Console.WriteLine("  attribute " + attribute.Tag + " = " + attribute.TextString + " at y " + attribute.Position.Y.ToString("0.#"));
            }

            // Migration: an xref of a factory layout is tagged as a sub-layout.
            var cell = new Database(true, true);
            using (var tr = cell.TransactionManager.StartTransaction()) { Autodesk.Factory.Models.ModelsContainer.Create(cell); tr.Commit(); }
            cell.SaveAs(Path.Combine(folder, "cell.dwg"), DwgVersion.Current);
            ObjectId cellRef;
            using (var tr = read.TransactionManager.StartTransaction())
            {
                var ms = (BlockTableRecord)tr.GetObject(SymbolUtilityServices.GetBlockModelSpaceId(read), OpenMode.ForWrite);
                cellRef = ms.AppendEntity(new BlockReference(new Autodesk.AutoCAD.Geometry.Point3d(0, 0, 0), read.AttachXref("cell.dwg", "cell")));
                tr.Commit();
            }
            Console.WriteLine("  migration changed the drawing: " + AssetInstanceDataMigrator.MigrateDatabaseAssetInstanceData(read));
            using (var tr = read.TransactionManager.StartTransaction())
                Console.WriteLine("  cell is a sub-layout: " + Autodesk.Factory.AutoCAD.Core.Utilities.SubLayoutUtils.GetFactorySublayoutInfo(cellRef, tr, out _, out _));

            // Process translation: the data model's stations hold WPF points, so it runs only where WPF is.
            try { ProcessTranslation(); }
            catch (Exception e) when (e is TypeLoadException || e is FileNotFoundException)
            {
                Console.WriteLine("  process translation: not here (needs WPF's PresentationCore)");
            }

            // The host's part for the data-model jobs (a drawing read as a layout, sync, copy,
            // update to latest): 002's handler, whose first use fills the "ACAD" handler registry,
            // then that registry as the current host's.
            try
            {
                SetDataModelHandler();
                Console.WriteLine("  data-model handler: " + Host.FactoryDataModelHandler.GetType().Name + ", current handler registry: ACAD");
            }
            catch (Exception e)
            {
                Console.WriteLine("  data-model handler: not set here; Mono says: " + e.GetType().FullName + ": " + e.Message);
                if (e.InnerException != null)
                    Console.WriteLine("    " + e.InnerException.GetType().FullName + ": " + e.InnerException.Message);
            }
        }

        static void SetDataModelHandler()
        {
            Host.FactoryDataModelHandler = new AutoCADFactoryDataModelUtility();
            EntityHandlerRegistry.CurrentHostHandlerRegistry = EntityHandlerRegistry.RegistryCache[EntityHandlerRegistry.AutoCADHostName];
        }

        static void ProcessTranslation()
        {
            var station = new DMStation { Name = "Weld", StationType = StationType.AssyStation };
            station.Operations.Add(new DMOperation { ProcessingTime = 30 });
            var converted = new[] { station }.ConvertToProcessStations().Single();
            Console.WriteLine("  process station " + converted.Category + " with " + converted.SequentialOperations.Count + " operation(s)");
        }
    }
}
