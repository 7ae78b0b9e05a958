// Stand-in for the Inventor API: a drawing document held in memory, one sheet of views. The stand-in's models have no
// solid edges, only sketches on their XY plane: a view shows the lines of the sketches included in it, or, with none, the
// model's outline in plan (the box around all its sketch lines). Saved under a .dwg name, the drawing is written by the
// DWG translator in the drawing database's (stubs/AutoCAD) file form: each view's lines in model space (cm); any other
// name keeps the stand-in's own file form.
using System;
using System.Collections.Generic;
using System.IO;
using Autodesk.AutoCAD.DatabaseServices;
using Acad = Autodesk.AutoCAD.Geometry;

namespace Inventor
{
    internal class DrawingDocumentObject : DocumentObject, DrawingDocument, Sheet, DrawingViews
    {
        private readonly List<DrawingViewObject> m_views = new List<DrawingViewObject>();

        internal DrawingDocumentObject(DocumentsObject owner, string fullFileName)
            : base(owner, DocumentTypeEnum.kDrawingDocumentObject, fullFileName) { }

        public Sheet ActiveSheet => this;
        public DrawingViews DrawingViews => this;
        public int Count => m_views.Count;

        /// <summary>The stand-in draws every view from the top, in the hidden-line style.</summary>
        public DrawingView AddBaseView(_Document Model, Point2d Position, double Scale, ViewOrientationTypeEnum ViewOrientation, DrawingViewStyleEnum ViewStyle,
            string ModelViewName = "", object ArbitraryCamera = null, object AdditionalOptions = null)
        {
            if (ViewOrientation != ViewOrientationTypeEnum.kTopViewOrientation)
                throw new NotSupportedException("The Inventor stand-in draws top views only.");
            var view = new DrawingViewObject("VIEW" + (m_views.Count + 1), ((DocumentObject)Model).Definition, Position.X, Position.Y, Scale);
            m_views.Add(view);
            return view;
        }

        internal override void Write(string fullName)
        {
            if (!string.Equals(Path.GetExtension(fullName), ".dwg", StringComparison.OrdinalIgnoreCase))
            {
                base.Write(fullName);
                return;
            }
            using (var database = new Database(true, true))
            {
                database.Insunits = UnitsValue.Centimeters;
                using (Autodesk.AutoCAD.DatabaseServices.Transaction transaction = database.TransactionManager.StartTransaction())
                {
                    var modelSpace = (BlockTableRecord)transaction.GetObject(database.CurrentSpaceId, OpenMode.ForWrite);
                    foreach (DrawingViewObject view in m_views)
                        foreach (SketchSegment s in view.Lines())
                            modelSpace.AppendEntity(new Line(new Acad.Point3d(s.X1, s.Y1, 0), new Acad.Point3d(s.X2, s.Y2, 0)));
                    transaction.Commit();
                }
                database.SaveAs(fullName, DwgVersion.Current);
            }
        }
    }

    internal class DrawingViewObject : DrawingView
    {
        private readonly ComponentDefinitionObject m_model;
        private readonly double m_x, m_y, m_scale;
        private readonly List<PlanarSketchObject> m_included = new List<PlanarSketchObject>();

        internal DrawingViewObject(string name, ComponentDefinitionObject model, double x, double y, double scale)
        {
            Name = name; m_model = model; m_x = x; m_y = y; m_scale = scale;
        }

        public string Name { get; }

        public void SetIncludeStatus(object Object, bool Include)
        {
            var sketch = (PlanarSketchObject)Object;
            m_included.Remove(sketch);
            if (Include)
                m_included.Add(sketch);
        }

        /// <summary>The view's lines on the sheet, from the model as it is now.</summary>
        internal List<SketchSegment> Lines()
        {
            var model = new List<SketchSegment>();
            if (m_included.Count > 0)
                m_included.ForEach(k => model.AddRange(k.CurrentSegments()));
            else if (m_model != null)
            {
                foreach (PlanarSketchObject k in m_model.SketchesHeld.Items)
                    model.AddRange(k.CurrentSegments());
                if (model.Count > 0)
                {
                    double x1 = double.MaxValue, y1 = double.MaxValue, x2 = double.MinValue, y2 = double.MinValue;
                    foreach (SketchSegment s in model)
                    {
                        x1 = Math.Min(x1, Math.Min(s.X1, s.X2)); x2 = Math.Max(x2, Math.Max(s.X1, s.X2));
                        y1 = Math.Min(y1, Math.Min(s.Y1, s.Y2)); y2 = Math.Max(y2, Math.Max(s.Y1, s.Y2));
                    }
                    model = new List<SketchSegment>
                    {
                        new SketchSegment(x1, y1, x2, y1), new SketchSegment(x2, y1, x2, y2), new SketchSegment(x2, y2, x1, y2), new SketchSegment(x1, y2, x1, y1)
                    };
                }
            }
            return model.ConvertAll(s => new SketchSegment(m_x + s.X1 * m_scale, m_y + s.Y1 * m_scale, m_x + s.X2 * m_scale, m_y + s.Y2 * m_scale));
        }
    }
}
