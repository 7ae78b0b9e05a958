using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.Factory.AutoCAD.Runtime;
using Autodesk.Factory.Linq;
using Autodesk.Factory.Models;
using Autodesk.Factory.Models.API;
using Autodesk.Factory.Models.DwgGraphics;
using Xunit;
using Polyline = Autodesk.AutoCAD.DatabaseServices.Polyline;

namespace Factory.Tests.Part011
{
    /// <summary>Records what the graphics reader sends.</summary>
    sealed class Recorder : IGraphics
    {
        public readonly List<string> Calls = new List<string>();
        public readonly List<ColorRGBA> Colors = new List<ColorRGBA>();
        static string P(Point3d p) => p.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture);
        void Add(ColorRGBA c, string s) { Colors.Add(c); Calls.Add(s); }
        public void AddLine(Point3d a, Point3d b, ColorRGBA c, Linetype t, double w, bool h) => Add(c, $"line {P(a)} {P(b)}");
        public void AddPolyline(IEnumerable<Point3d> pts, ColorRGBA c, Linetype t, double w, bool h) => Add(c, "polyline " + string.Join(" ", pts.Select(P)));
        public void AddRectangle(IEnumerable<Point3d> pts, ColorRGBA c, Linetype t, double w, bool h) => Add(c, "rectangle " + string.Join(" ", pts.Select(P)));
        public void AddCircle(Point3d cen, Vector3d n, double r, ColorRGBA c, Linetype t, double w) => Add(c, $"circle {P(cen)} {r:0.##}");
        public void AddCircle(Point3d a, Point3d b, Point3d d, ColorRGBA c, Linetype t, double w) => Add(c, "circle3");
        public void AddArc(Point3d cen, Vector3d n, double r, Vector3d s, double sweep, ColorRGBA c, Linetype t, double w) => Add(c, $"arc {P(cen)} {r:0.##} {sweep:0.###}");
        public void AddArc(Point3d a, Point3d b, Point3d d, ColorRGBA c, Linetype t, double w) => Add(c, "arc3");
        public void AddEllipse(Point3d cen, Vector3d n, Vector3d maj, double a, double b, ColorRGBA c, Linetype t, double w) => Add(c, $"ellipse {P(cen)} {a:0.##}/{b:0.##}");
        public void AddEllipse(Point3d cen, Vector3d maj, Vector3d min, double a, double b, Point3d s, Point3d e, double sweep, ColorRGBA c, Linetype t, double w) => Add(c, "ellipse arc");
        public void AddSpline(int d, Point3dCollection cp, DoubleCollection k, DoubleCollection wt, bool p, ColorRGBA c, Matrix3d m, double conv, Linetype t, double w) => Add(c, "spline");
        public void AddText(string text, Matrix3d m, ColorRGBA c, TextStyle s, double size) => Add(c, "text " + text);
    }

    sealed class TestReader : Reader
    {
        public TestReader(Database db, IGraphics g) : base(db, g) { }
    }

    public class GraphicsTests
    {
        static Recorder Draw(Database db, params ObjectId[] ids)
        {
            var rec = new Recorder();
            var wd = new GIWorldDraw(new TestReader(db, rec));
            using (var tr = db.TransactionManager.StartTransaction())
            {
                foreach (var id in ids) wd.Geometry.Draw((Entity)tr.GetObject(id, OpenMode.ForRead));
                tr.Commit();
            }
            return rec;
        }

        [Fact]
        public void WorldDraw_SendsEntitiesInCentimetres()
        {
            Drawing.NewModel(out var db);
            var ids = Drawing.AddToModelSpace(db,
                new Line(new Point3d(1, 2, 0), new Point3d(3, 2, 0)) { ColorIndex = 1 },
                new Circle(new Point3d(1, 1, 0), Vector3d.ZAxis, 0.5),
                new Ellipse(Point3d.Origin, Vector3d.ZAxis, new Vector3d(2, 0, 0), 0.5, 0, 2 * Math.PI),
                Drawing.Rectangle(0, 0, 1, 1));
            var rec = Draw(db, ids);
            Assert.Equal(new[] { "line (100,200,0) (300,200,0)", "circle (100,100,0) 50", "ellipse (0,0,0) 200/100",
                "rectangle (0,0,0) (100,0,0) (100,100,0) (0,100,0) (0,0,0)" }, rec.Calls);
            Assert.Equal((byte)255, rec.Colors[0].Red);
            Assert.Equal((byte)0, rec.Colors[0].Green);
        }

        [Fact]
        public void WorldDraw_ClosedPolylineWithBulges_DrawsEverySegment()
        {
            Drawing.NewModel(out var db);
            var pl = Drawing.Rectangle(0, 0, 2, 1);
            var withArc = new Polyline { Closed = true };
            for (int i = 0; i < 4; i++) withArc.AddVertexAt(i, pl.GetPoint2dAt(i), i == 3 ? 1 : 0, 0, 0);
            var rec = Draw(db, Drawing.AddToModelSpace(db, withArc));
            Assert.Equal(new[] { "line (0,0,0) (200,0,0)", "line (200,0,0) (200,100,0)", "line (200,100,0) (0,100,0)", "arc (0,50,0) 50 3.142" }, rec.Calls);
        }

        /// <summary>An entity that draws itself through the polygon primitive, as a filled face does.</summary>
        sealed class Triangle : Entity
        {
            public override bool WorldDraw(WorldDraw wd) =>
                wd.Geometry.Polygon(new Point3dCollection(new[] { new Point3d(0, 0, 0), new Point3d(1, 0, 0), new Point3d(0, 1, 0) }));
        }

        [Fact]
        public void WorldDraw_PolygonIsDrawnClosed()
        {
            Drawing.NewModel(out var db);
            var rec = Draw(db, Drawing.AddToModelSpace(db, new Triangle()));
            Assert.Equal(new[] { "polyline (0,0,0) (100,0,0) (0,100,0) (0,0,0)" }, rec.Calls);
        }

        [Fact]
        public void WorldDraw_SkipsOffLayers_AndResolvesByLayerColour()
        {
            Drawing.NewModel(out var db);
            ObjectId off, green;
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var layers = (LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForWrite);
                off = layers.Add(new LayerTableRecord { Name = "Off", IsOff = true, LinetypeObjectId = db.ContinuousLinetype });
                green = layers.Add(new LayerTableRecord { Name = "Green", Color = Color.FromColorIndex(ColorMethod.ByAci, 3), LinetypeObjectId = db.ContinuousLinetype });
                tr.Commit();
            }
            var ids = Drawing.AddToModelSpace(db,
                new Circle(Point3d.Origin, Vector3d.ZAxis, 1) { LayerId = off },
                new Circle(Point3d.Origin, Vector3d.ZAxis, 2) { LayerId = green });
            var rec = Draw(db, ids);
            Assert.Equal(new[] { "circle (0,0,0) 200" }, rec.Calls);
            Assert.Equal((0, 255, 0), ((int)rec.Colors[0].Red, (int)rec.Colors[0].Green, (int)rec.Colors[0].Blue));
        }

        [Theory]
        [InlineData(UnitsValue.Inches, MeasurementValue.Metric, 2.54)]
        [InlineData(UnitsValue.Millimeters, MeasurementValue.English, 0.1)]
        [InlineData(UnitsValue.Undefined, MeasurementValue.English, 2.54)]
        [InlineData(UnitsValue.Undefined, MeasurementValue.Metric, 0.1)]
        public void Reader_ConversionFollowsDrawingUnits(UnitsValue units, MeasurementValue measurement, double expected)
        {
            var db = new Database(true, true) { Insunits = units, Measurement = measurement };
            Assert.Equal(expected, new TestReader(db, new Recorder()).Conversion);
        }

        [Fact]
        public void GeometryUtils_ExtentsAndArcFitting()
        {
            Drawing.NewModel(out var db);
            var ids = Drawing.AddToModelSpace(db, Drawing.Rectangle(10, 5, 12, 6), new Circle(new Point3d(13, 5.5, 0), Vector3d.ZAxis, 0.5));
            var ext = GeometryUtils.GetExtents3d(ids);
            Assert.Equal((10.0, 5.0, 13.5, 6.0), (ext.MinPoint.X, ext.MinPoint.Y, ext.MaxPoint.X, ext.MaxPoint.Y));
            Assert.Equal(Point3d.Origin, GeometryUtils.GetExtents3d(new ObjectId[0]).MaxPoint);

            // A quarter circle leaving the origin along +X and ending at (1,1): centre (0,1), radius 1.
            var arc = GeometryUtils.GetArcByTangentLine(new Line2d(Point2d.Origin, new Vector2d(1, 0)), Point2d.Origin, new Point2d(1, 1), out var bulge, false);
            Assert.Equal(Math.Tan(Math.PI / 8), bulge, 9);
            Assert.True(arc.Center.IsEqualTo(new Point2d(0, 1)));
            Assert.Equal(1, arc.Radius, 9);
            Assert.True(GeometryUtils.IsTangent(new LineSegment2d(new Point2d(-1, 0), Point2d.Origin), arc, Point2d.Origin));
            Assert.True(GeometryUtils.ArcAngleLessThanAngle(arc, Math.PI));
            Assert.Equal(new Point2d(3, 0), GeometryUtils.GetPointToMakeLineLongerThanMinimum(new LineSegment2d(Point2d.Origin, new Point2d(1, 0)), 3));
        }

        [Fact]
        public void Representation2DData_AndHandleHelpers()
        {
            var container = Drawing.NewModel(out var db).ModelsContainer;
            var saw = new ResourceInstance(container.DefaultRootResource, "Saw", container.RootResourceInstance);
            var ids = Drawing.AddToModelSpace(db, Drawing.Rectangle(0, 0, 1, 1));
            saw.Representation2DData.EntityHandles = new[] { ids[0].Handle.Value, 99999L };   // the unknown handle is dropped
            Assert.Equal(new[] { ids[0] }, saw.Representation2DData.ObjectIds);
            Assert.Equal(0, saw.Representation2DData.BasePointHandle);

            Assert.Equal(ids[0], ObjectIdHandleExtensions.ObjectIdFromString(db, ids[0].Handle.Value.ToString("X")));
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var bt = (BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForRead);
                Assert.Equal(2, bt.AsEnumerable().Count());
                Assert.Equal(ids, ((BlockTableRecord)tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForRead)).AsEnumerable());
            }
            Assert.EndsWith("Autodesk.Factory.Models;component/Images/Station.png", BuiltInImages.StationUri.ToString());
        }
    }
}
