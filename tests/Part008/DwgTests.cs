using System;
using System.IO;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Factory.AutoCAD.Core.DwgResources;
using Autodesk.Factory.Common.Dwg;
using Autodesk.Factory.DwgUtils;
using Xunit;
using Dwg = Factory.Tests.Part002.Dwg;

namespace Factory.Tests.Part008
{
    public class DwgTests
    {
        private static double[] Transform(double angle, double x, double y, double z) => new[]
        {
            Math.Cos(angle), -Math.Sin(angle), 0, x,
            Math.Sin(angle), Math.Cos(angle), 0, y,
            0, 0, 1, z
        };

        private static Database Drawing(string path, UnitsValue units)
        {
            var db = new Database(true, true) { Insunits = units };
            db.SaveAs(path, DwgVersion.Current);
            return db;
        }

        [Fact]
        public void AnInchDrawingOverlaidOnAMillimetreLayout_IsScaledPlacedMarkedAndMovedWithoutCompounding()
        {
            string folder = Dwg.TempFolder();
            Directory.CreateDirectory(Path.Combine(folder, "parts"));
            Drawing(Path.Combine(folder, "parts", "robot.dwg"), UnitsValue.Inches);
            Database host = Drawing(Path.Combine(folder, "hall.dwg"), UnitsValue.Millimeters);
            double factor = DatabaseUtilities.GetUnitsConversionFactor(host);

            string handle = XrefUtilities.AttachXref(host, Path.Combine(folder, "parts", "robot.dwg"), Transform(Math.PI / 2, 500, 200, 0));
            ObjectId id = host.GetObjectId(false, new Handle(Convert.ToInt64(handle, 16)), 0);

            Assert.True(XrefUtilities.IsOverlayRef(id));
            Assert.False(XrefUtilities.IsOverlayRef(Dwg.AddLine(host)));
            var xref = (BlockReference)id.GetObject(OpenMode.ForRead);
            string relative = Path.Combine("parts", "robot.dwg");
            Assert.Contains(xref.XData.AsArray(), v => (v.Value as string) == relative);
            Assert.Equal(25.4, xref.ScaleFactors.X, 9);
            Assert.Equal(new Point3d(500 / factor, 200 / factor, 0), xref.Position);
            Vector3d xAxis = Vector3d.XAxis.TransformBy(xref.BlockTransform).GetNormal();
            Assert.Equal(1.0, xAxis.Y, 9);

            XrefUtilities.UpdateXref(id, Transform(0, 300, 0, 0));
            XrefUtilities.UpdateXref(id, Transform(0, 300, 0, 0));
            xref = (BlockReference)id.GetObject(OpenMode.ForRead);
            Assert.Equal(25.4, xref.ScaleFactors.Y, 9);
            Assert.Equal(new Point3d(300 / factor, 0, 0), xref.Position);
            Assert.Equal(1.0, Vector3d.XAxis.TransformBy(xref.BlockTransform).GetNormal().X, 9);
        }

        [Fact]
        public void TheInventorProjectOfADrawingFile_IsReadFromTheFileOrIsEmpty()
        {
            string folder = Dwg.TempFolder();
            string project = Path.Combine(folder, "plant.ipj");
            File.WriteAllText(project, "");
            string drawing = Path.Combine(folder, "hall.dwg");
            Database db = Dwg.Save(drawing, true);
            DwgInvUtils.SetInventorProjectFile(db, project);
            db.SaveAs(drawing, DwgVersion.Current);

            Assert.Equal(project, LayoutUtilities.GetInventorProjectFile(drawing));
            Assert.Equal(string.Empty, LayoutUtilities.GetInventorProjectFile(Path.Combine(folder, "missing.dwg")));
        }
    }
}
