/*
 * Tests two drawing helpers: the drawing-only string evaluator, which formats length values in the
 * drawing's units, and RemoveCoincidentVertexes on a polyline.
 */
using System;
using System.Globalization;
using System.Threading;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Factory.AutoCAD.Core.Extensions;
using Autodesk.Factory.Core.Data.Interfaces;
using Autodesk.Factory.DwgUtils;
using Xunit;

namespace Factory.Tests.Part002
{
    public class StringEvaluationTests
    {
        // The drawing-only evaluator is internal: the host reaches it through the context swapper.
        static IStringValueConverter Evaluator() =>
            (IStringValueConverter)Activator.CreateInstance(typeof(AssetUtils).Assembly.GetType("Autodesk.Factory.DwgUtils.DBonlyStringEvaluator"), true);

        [Fact]
        public void LengthsAreShownInTheDrawingsUnitsAndExpressionsPassUnchanged()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            // The invariant culture fixes the decimal point for the expected strings, and the
            // finally block puts the thread's own culture back even if an assertion fails.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                var db = new Database(true, true) { Insunits = UnitsValue.Millimeters };
                var evaluator = Evaluator();
                // With Insunits set to millimetres, the value 2.5 is shown as 25 mm when both
                // flags are true.
                Assert.Equal("25 mm", evaluator.ValueAsString(db, "2.5", "Length", true, true));
                // With both flags false the conversion runs the other way, from 25 back to 2.5,
                // and no unit suffix is added.
                Assert.Equal("2.5", evaluator.ValueAsString(db, "25", "Length", false, false));
                // An expression that is not a plain number, such as d0*2, comes back unchanged.
                Assert.Equal("d0*2", evaluator.ValueAsString(db, "d0*2", "Length", true, true));
                // When the context object is not a Database, the input text is returned as it is.
                Assert.Equal("3", evaluator.ValueAsString(new object(), "3", "Length", true, true));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void ARoutesRepeatedVerticesAreRemovedRunsIncluded()
        {
            var polyline = new Polyline();
            var points = new[] { (0, 0), (5, 0), (5, 0), (5, 0), (5, 5) };
            for (int i = 0; i < points.Length; i++) polyline.AddVertexAt(i, new Point2d(points[i].Item1, points[i].Item2), 0, 0, 0);

            // The run of three equal (5,0) vertices collapses to one, which leaves (0,0), (5,0),
            // (5,5), so the last point moves to index 2.
            polyline.RemoveCoincidentVertexes();

            Assert.Equal(3, polyline.NumberOfVertices);
            Assert.Equal(new Point2d(5, 5), polyline.GetPoint2dAt(2));
        }
    }
}
