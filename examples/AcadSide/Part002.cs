// Part 002's jobs that run here, on drawings of the stand-in database: floors through their
// handler, xdata, hide, the Inventor project link and file types.
using System;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Factory.AutoCAD.Core.DataModel;
using Autodesk.Factory.AutoCAD.Core.DwgResources;
using Autodesk.Factory.AutoCAD.DatabaseServices;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.Core.Data.FactoryDataModel.Entities;
using Autodesk.Factory.DwgUtils;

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
        }
    }
}
