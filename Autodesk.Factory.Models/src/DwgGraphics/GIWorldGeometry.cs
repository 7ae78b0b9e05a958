/*
 * Turns the drawing primitives that AutoCAD drawables emit through their WorldDraw callbacks into
 * calls on the reader's graphics sink, so their geometry can be rebuilt in another model. Draw is
 * the entry point: it filters drawables by type and layer, sets their traits, and then either
 * draws an ellipse directly or lets the drawable call back into the primitive overrides here. Each
 * supported primitive is moved from model to world space by the top of a transform stack that
 * PushModelTransform and PopModelTransform maintain, then multiplied by the reader's conversion
 * factor before it reaches the sink. Primitives with no output path only set the reader's
 * HasUnsupportedPrimitives flag. Lightweight polylines are split into straight runs or bulge arcs
 * that reuse the Polyline and CircularArc overrides.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Colors;

namespace Autodesk.Factory.Models.DwgGraphics
{
    //Implement the abstract class WorldGeometry. Fill in its methods to provide basic 2D and 3D graphics to 
    //this factory's on-the-fly model. This is the guts of it all  
    internal sealed class GIWorldGeometry : WorldGeometry
    {
        readonly GIWorldDraw m_worldDraw;
        readonly Database m_database;

        /// <summary>
        /// Scale factor taken from the reader once, at construction. It multiplies every point,
        /// vector and length sent to the graphics sink, after the model-to-world transform has been
        /// applied.
        /// </summary>
        readonly double m_conversion;
        // UCS transformation matrix
        Stack<Matrix3d> m_xstackModelToWorld;
        /// <summary>
        /// Inverse of the current top of the transform stack. It is recomputed on every push and
        /// pop, so WorldToModelTransform does not invert a matrix on each read.
        /// </summary>
        Matrix3d m_xInverseModelTransform;
        bool m_haveIdentityTransform = true;

        /// <summary>
        /// One-entry cache shared by every instance, used by GetECSFromNormal. The seed pair of Z
        /// axis and identity matches the result that method gives for the Z normal.
        /// </summary>
        static Vector3d s_vCache = Vector3d.ZAxis;
        static Matrix3d s_xCache = Matrix3d.Identity;

        bool m_processingHatch = false;

        /// <summary>
        /// Bound on the X and Y components of a unit normal. Below it, the normal counts as near
        /// the world Z axis in GetECSFromNormal, and the world Y axis is used to build the X
        /// direction.
        /// </summary>
        const double ARBBOUND = 1.0 / 64.0;
        /// <summary>
        /// Tolerance used by fuzzyEqual (inclusive) and fuzzyZero (exclusive) for coordinates,
        /// angles and bulges.
        /// </summary>
        const double FUZZ = 1.0E-6;

        /// <summary>
        /// Set to false the first time the sink throws NotImplementedException for rectangles.
        /// Later polylines then skip that attempt and fall through to the next output path.
        /// </summary>
        bool m_addRectangleSupported = true;
        /// <summary>
        /// Set to false the first time the sink throws NotImplementedException for polylines. Later
        /// polylines then go straight to the per-segment line output.
        /// </summary>
        bool m_addPolylineSupported = true;

		public GIWorldGeometry(
			GIWorldDraw worldDraw, Database db)
		{
			// Both arguments are required, because the conversion factor and every graphics call
			// are reached through worldDraw.Reader.
			if (worldDraw == null)
				throw new ArgumentNullException("worldDraw");
			if (db == null)
				throw new ArgumentNullException("db");
			m_worldDraw = worldDraw;
			m_database = db;
			m_conversion = m_worldDraw.Reader.Conversion;
			m_xstackModelToWorld = new Stack<Matrix3d>();
			// Seeding the stack with identity gives ModelToWorldTransform and AddGraphics a top to
			// peek at before any model transform is pushed.
			m_xstackModelToWorld.Push(Matrix3d.Identity);
        }
        public override Matrix3d ModelToWorldTransform
        {
            get { return m_xstackModelToWorld.Peek(); }
        }

        public override Matrix3d WorldToModelTransform
        {
            get { return m_xInverseModelTransform; }
        }

        public override bool PushModelTransform(Vector3d normal)
        {
            // The normal is turned into an arbitrary-axis coordinate system, which is then
            // composed onto the stack like any other matrix.
            Matrix3d newUcs = GetECSFromNormal(normal);
            this.PushModelTransform(newUcs);
            return true;
        }

        public override bool PushModelTransform(Matrix3d matrix)
        {
            // The current top is multiplied by the new matrix on the right. A point is therefore
            // taken through the new matrix first and then through all enclosing transforms.
            Matrix3d xformNew = m_xstackModelToWorld.Peek() * matrix;
            m_xstackModelToWorld.Push(xformNew);
            m_xInverseModelTransform = xformNew.Inverse();
            m_haveIdentityTransform = xformNew == Matrix3d.Identity;
            return (true);
        }

        public override bool PopModelTransform()
        {
            // Each pop must follow a matching push. The identity pushed by the constructor is the
            // floor that the inverse and identity flag are recomputed from.
            m_xstackModelToWorld.Pop();
            m_xInverseModelTransform = m_xstackModelToWorld.Peek().Inverse();
            m_haveIdentityTransform = m_xstackModelToWorld.Peek() == Matrix3d.Identity;
            return (true);
        }

        public override Matrix3d PushPositionTransform(PositionBehavior behavior, Point3d offset)
        {
            return new Matrix3d();
        }

        public override Matrix3d PushPositionTransform(PositionBehavior behavior, Point2d offset)
        {
            return new Matrix3d();
        }

        public override Matrix3d PushScaleTransform(ScaleBehavior behavior, Point3d extents)
        {
            return new Matrix3d();
        }

        public override Matrix3d PushScaleTransform(ScaleBehavior behavior, Point2d extents)
        {
            return new Matrix3d();
        }

        public override Matrix3d PushOrientationTransform(OrientationBehavior behavior)
        {
            return new Matrix3d();
        }

        /// <summary>
        /// Gathers the colour and lineweight from the current drawable traits and the current top
        /// of the transform stack. It hands them to the given callback and returns whatever that
        /// callback returns.
        /// </summary>
        bool AddGraphics(Func<ColorRGBA, double, Matrix3d, bool> Add)
        {
            GIDrawableTraits gidt = m_worldDraw.DrawableTraits;
            var colorRef = gidt.ColorRGBAFromEntityColor;
            double lwt = gidt.ClientLineWeight;
            var xMTW = m_xstackModelToWorld.Peek();
            return Add(colorRef, lwt, xMTW);
        }

       
        public override bool Circle(
         Point3d center,
         double radius,
         Vector3d normal
        )
        {
            return this.AddGraphics((cRef, lwt, xMTW) =>
            {
                // The arc is built in model space and transformed whole, so any scale in the
                // transform shows up in the radius before the conversion factor is applied.
                CircularArc3d arc = new CircularArc3d(center, normal, radius);
                arc.TransformBy(xMTW);
                Point3d cen = arc.Center * m_conversion;
                Vector3d n = arc.Normal * m_conversion;
                double r = arc.Radius * m_conversion;
                m_worldDraw.Reader.Graphics.AddCircle(cen, n, r, cRef, Linetype.Solid, lwt);
                return false;
            });
        }

        public override bool Circle(
        Point3d firstPoint,
        Point3d secondPoint,
        Point3d thirdPoint)
        {
            // Each of the three points is moved to world space and scaled on its own; the sink
            // builds the circle through them.
            return this.AddGraphics((cRef, lwt, xMTW) =>
            {
                Point3d p1 = firstPoint;
                p1 = p1.TransformBy(xMTW) * m_conversion;
                Point3d p2 = secondPoint;
                p2 = p2.TransformBy(xMTW) * m_conversion;
                Point3d p3 = thirdPoint;
                p3 = p3.TransformBy(xMTW) * m_conversion;
                m_worldDraw.Reader.Graphics.AddCircle(p1, p2, p3, cRef, Linetype.Solid, lwt);
                return false;
            });
        }


        public override bool CircularArc(
         Point3d center,
         double radius,
         Vector3d normal,
         Vector3d startVector,
         double sweepAngle,
         ArcType arcType)
        {
            // Only simple arcs are passed on. Chord and sector arc types return false without
            // drawing anything.
            if (arcType != ArcType.ArcSimple)
                return false;

            return this.AddGraphics((cRef, lwt, xMTW) =>
            {
                var cen = center.TransformBy(xMTW) * m_conversion;
                var n = normal.TransformBy(xMTW) * m_conversion;
                // Normalising after the transform discards the conversion factor that was
                // multiplied in on the line before. The same holds for the start vector two lines
                // below.
                n = n.GetNormal();
                var sv = startVector.TransformBy(xMTW) * m_conversion;
                sv = sv.GetNormal();
                // The radius is scaled by the transform's scale factor because, unlike the center,
                // it is a length that is not moved by TransformBy. For example, radius 2 under a
                // transform of scale 3 with conversion 10 reaches the sink as 60.
                double scale = xMTW.GetScale();
                var r = radius * m_conversion * scale;
                m_worldDraw.Reader.Graphics.AddArc(cen, n, r, sv, sweepAngle, cRef, Linetype.Solid, lwt);
                return false;
            });
        }


        public override bool CircularArc(
        Point3d start,
        Point3d point,
        Point3d endingPoint,
        ArcType arcType)
        {
            throw new NotImplementedException();

        }

        static bool fuzzyEqual(double d1, double d2)
        {
            return Math.Abs(d1 - d2) <= FUZZ;
        }


        /// <summary>
        /// True when exactly one of X or Y matches within FUZZ, meaning the two points lie on a
        /// line parallel to the X or Y axis. Z is ignored, and identical points give false.
        /// </summary>
        static bool IsOnSameAxis(Point3d pt1, Point3d pt2)
        {
            if (pt1 == pt2)
                return false;

            bool xEqual = fuzzyEqual(pt1.X, pt2.X);
            bool yEqual = fuzzyEqual(pt1.Y, pt2.Y);
            return (xEqual && !yEqual) || (!xEqual && yEqual);
        }

        /// <summary>
        /// Accepts a closed five-point path in which corner 0 and corner 2 each have at least one
        /// axis-aligned neighbour. For example, (0,0),(2,0),(2,1),(0,1),(0,0) passes: corner 0
        /// shares Y with (2,0), and corner 2 shares X with (2,0).
        /// </summary>
        static bool IsRectangle(Point3dCollection points)
        {
            if (points.Count != 5)
                return false;
          
            var firstPt = points[0];
            var last = points[4];
            if (firstPt != last)
                return false;
            var pt1 =points[1];
            var pt2 = points[2];
            var pt3 = points[3];
           
            if (!IsOnSameAxis(firstPt, pt1) && !IsOnSameAxis(firstPt, pt3))
                return false;
            if (!IsOnSameAxis(pt2, pt1) && !IsOnSameAxis(pt2, pt3))
                    return false;
            return true;
        }

        public override bool Polyline(
         Point3dCollection points,
         Vector3d normal,
         IntPtr subEntityMarker)
        {
            // A single point or an empty collection draws nothing. The normal and subEntityMarker
            // arguments are not read by this method.
            if (points.Count < 2)
                return false;

            GIDrawableTraits gidt = m_worldDraw.DrawableTraits;
            var colorRef = gidt.ColorRGBAFromEntityColor;
            var lineStyleRef = gidt.Linetype;
            double lwt = gidt.ClientLineWeight;
            var xMTW = m_xstackModelToWorld.Peek();
            // This LINQ query is lazy. Each later ElementAt, ToArray or sink enumeration re-runs
            // the transform and scaling over the source points.
            var pts = points.Cast<Point3d>().Select(pt => pt.TransformBy(xMTW) * m_conversion);
            // Two points always go out as a single line, whatever the rectangle and polyline flags
            // say.
            if (points.Count == 2)
            {
                var p1 = pts.ElementAt(0);
                var p2 = pts.ElementAt(1);
                m_worldDraw.Reader.Graphics.AddLine(p1, p2, colorRef, lineStyleRef, lwt, m_processingHatch);
                return false;
            }

            // IsRectangle is tested on the untransformed points. The axis alignment it checks is
            // therefore in model coordinates.
            if (IsRectangle(points) && m_addRectangleSupported)
            {
                try
                {
                    m_worldDraw.Reader.Graphics.AddRectangle(pts, colorRef, lineStyleRef, lwt, m_processingHatch);
                    return false;
                }
                catch (NotImplementedException)
                {
                    m_addRectangleSupported = false;
                }
            }

            // Reached when the path is not a rectangle, rectangles are unsupported, or the
            // rectangle call just threw.
            if (m_addPolylineSupported)
            {
                try
                {
                    m_worldDraw.Reader.Graphics.AddPolyline(pts, colorRef, lineStyleRef, lwt, m_processingHatch);
                    return false;
                }
                catch (NotImplementedException)
                {
                    m_addPolylineSupported = false;
                }
            }
                  
            {
                // Last resort: one line per consecutive pair of points. An n-point path gives n-1
                // lines.
                var ptArr = pts.ToArray();
                for (int idx = 1; idx < ptArr.Length; idx++)
                {
                    Point3d start = ptArr[idx - 1];
                    Point3d end = ptArr[idx];
                    m_worldDraw.Reader.Graphics.AddLine(start, end, colorRef, lineStyleRef, lwt, m_processingHatch);
                }
                return false;
            }
        }

        public override bool Polyline(Autodesk.AutoCAD.GraphicsInterface.Polyline polylineObj)
        {
            // The trait polyline's points, normal and base marker are forwarded to the
            // point-collection overload.
            return this.Polyline(polylineObj.Points, polylineObj.Normal, polylineObj.BaseSubEntMarker);
        }

        public override bool PolyPolyline(PolylineCollection polylineCollection)
        {
            // Each member polyline is drawn in turn, through the same fallback chain as a single
            // polyline.
            int numPolylines = polylineCollection.Count;
            for (int i = 0; i < numPolylines; i++)
                this.Polyline(polylineCollection[i]);
            return false;
        }

        public override bool Polygon(Point3dCollection points)
        {
            // The outline is drawn closed: the first point is repeated at the end.
            Point3dCollection closedPoints = new Point3dCollection(points.Cast<Point3d>().ToArray());
            // A lone point is copied without a closing point, so it stays below the two-point
            // minimum and Polyline draws nothing. A triangle of three points becomes a four-point
            // closed path.
            if (points.Count > 1)
                closedPoints.Add(points[0]);
            return this.Polyline(closedPoints, new Vector3d(), IntPtr.Zero);
        }

        public override bool PolyPolygon(
          UInt32Collection numPolygonPositions,
          Point3dCollection polygonPositions,
          UInt32Collection numPolygonPoints,
          Point3dCollection polygonPoints,
          EntityColorCollection outlineColors,
          LinetypeCollection outlineTypes,
          EntityColorCollection fillColors,
          TransparencyCollection fillOpacities)
        {
            // No output path exists for polygon sets. The reader is flagged so its caller can tell
            // that part of the geometry was dropped.
            m_worldDraw.Reader.HasUnsupportedPrimitives = true;
            return false;
        }

        public override bool Mesh(
          Int32 rows,
          Int32 columns,
          Point3dCollection points,
          EdgeData edgeData,
          FaceData faceData,
          VertexData vertexData,
          Boolean bAutoGenerateNormals)
        {
            // Meshes are not converted; only the reader's unsupported-primitive flag is set.
            m_worldDraw.Reader.HasUnsupportedPrimitives = true;
            return false;
        }

        public override bool Shell(
          Point3dCollection points,
          IntegerCollection faces,
          EdgeData edgeData,
          FaceData faceData,
          VertexData vertexData,
          Boolean bAutoGenerateNormals)
        {
            throw new NotImplementedException();

        }

        /// <summary>
        /// Builds the matrix that carries the world origin and axes onto the given origin and axes.
        /// </summary>
        static Matrix3d SetCoordinateSystem(Point3d o, Vector3d x, Vector3d y, Vector3d z)
        {
            return Matrix3d.AlignCoordinateSystem(Point3d.Origin, Vector3d.XAxis, Vector3d.YAxis, Vector3d.ZAxis, o, x, y, z);
        }

        public override bool Text(
         Point3d position,
         Vector3d normal,
         Vector3d direction,
         double height,
         double width,
         double oblique,
         string message)
        {
            // This overload, which gives text by height and width, is not converted; it only flags
            // the reader.
            m_worldDraw.Reader.HasUnsupportedPrimitives = true;
            return false;
        }

        public override bool Text(
        Point3d position,
        Vector3d normal,
        Vector3d direction,
        string message,
        bool raw,
        TextStyle textStyle)
        {

            GIDrawableTraits gidt = m_worldDraw.DrawableTraits;
            var colorRef = gidt.ColorRGBAFromEntityColor;

            var xMTW = m_xstackModelToWorld.Peek();
            // Only the position is taken through the model-to-world transform and the conversion
            // factor. The direction and normal feed the text frame as given.
            Point3d pos = position.TransformBy(xMTW) * m_conversion;
            var dir = direction;

            bool bUpsideDown = textStyle.UpsideDown;
            // For upside-down styles the X component of the direction is negated before the frame
            // is built.
            if (bUpsideDown)
                dir = new Vector3d(-dir.X, dir.Y, dir.Z);
            // The frame's Y axis is the normal crossed with the direction, normalised. Together
            // with the direction and the normal it gives a right-handed text frame placed at the
            // converted position.
            Vector3d normalUD = (normal.CrossProduct(dir)).GetNormal();
            Matrix3d xform = SetCoordinateSystem(pos, dir, normalUD, normal);
            string msg;
            if (raw)
                msg = message;
            else
                msg = message;
            double toplineOZ = 1.0;
            // The height sent to the sink is the style's text size times the conversion factor.
            // toplineOZ is a multiplier of 1.
            m_worldDraw.Reader.Graphics.AddText(msg, xform, colorRef, textStyle, toplineOZ * textStyle.TextSize * m_conversion);

            return false;
        }

        public override bool Xline(Point3d point1, Point3d point2)
        {
            // Infinite construction lines are not converted; only the reader is flagged.
            m_worldDraw.Reader.HasUnsupportedPrimitives = true;
            return false;
        }


        public override bool Ray(Point3d point1, Point3d point2)
        {
            // Rays are not converted; only the reader is flagged.
            m_worldDraw.Reader.HasUnsupportedPrimitives = true;
            return false;
        }

        public override bool Polyline(
          Autodesk.AutoCAD.DatabaseServices.Polyline value,
          Int32 fromIndex,
          Int32 segments)
        {
            var nMaxIndex = value.NumberOfVertices;
            var nClosureAdj = value.Closed ? 1 : 0;

            // With N vertices this gives N-1 for an open polyline and N for a closed one, while
            // nSegIndexMax is always N-1, the last vertex index. For example, a closed four-vertex
            // polyline gives nMaxSegmentIndex 4 and nSegIndexMax 3.
            var nMaxSegmentIndex = ++nMaxIndex - 2 + nClosureAdj;
            fromIndex = 0;
            var nSegIndexMax = nMaxSegmentIndex - nClosureAdj;

            // If the polyline is simple we can optimize the outline
            if (!value.HasBulges && !value.HasWidth)
            {
                // With no bulges or widths the vertices are collected into one path and drawn as a
                // single polyline. When the polyline is closed, the first vertex is repeated at
                // the end.
                Point3dCollection pc = new Point3dCollection();
                for (int i = fromIndex; i <= nSegIndexMax; i++)
                    pc.Add(value.GetPoint3dAt(i));
                // If polyline is closed, close path manually
                if (nClosureAdj > 0)
                    pc.Add(pc[0]);
                this.Polyline(pc, new Vector3d(), IntPtr.Zero);
            }
            else
            {
                // Get first vertex
                Point2d vertex = value.GetPoint2dAt(fromIndex);

                // Initialize starting point
                Point3d ptStartWCS = value.GetPoint3dAt(fromIndex);
                // The first vertex is kept so that the closing segment can end there.
                Point3d ptFirstWCS = ptStartWCS;
                Point3d ptEndWCS = new Point3d();
                Point2d endVertex = new Point2d();

                // Get next line segment (might be arc)
                int maxSegments = nSegIndexMax;
                // Each pass renders the segment that ends at vertex i, using the bulge stored on
                // vertex i-1. The end of one segment becomes the start of the next.
                for (int i = fromIndex + 1; i <= maxSegments; i++)
                {
                    ptEndWCS = value.GetPoint3dAt(i);
                    endVertex = value.GetPoint2dAt(i);
                    RenderSegment(value, ptStartWCS, ptEndWCS, vertex, endVertex, i);
                    ptStartWCS = ptEndWCS;
                    vertex = endVertex;
                }
                // Get final line segment (might be arc)
                if (nClosureAdj != 0)
                {
                    // The closing segment runs from the last vertex back to the first. Passing
                    // nSegIndexMax+1 makes RenderSegment read the bulge of the last vertex.
                    vertex = value.GetPoint2dAt(fromIndex);
                    //Set the end vertex to the start of the polyline
                    RenderSegment(value, ptEndWCS, ptFirstWCS, endVertex, vertex, nSegIndexMax + 1);
                }
            }

            return (false);
        }

        private bool DrawEllipse(Drawable value)
        {
            // Only Ellipse drawables take the direct path. If the sink throws
            // NotImplementedException, false is returned so that Draw falls back to the drawable's
            // own WorldDraw.
            var e = value as Ellipse;
            if (e != null)
            {
                try
                {
                    Ellipse(e);
                    return true;
                }
                catch (NotImplementedException)
                {
           
                }
            }

            return false;
        }

        public bool NeedDraw(Drawable drawable)
        {

            // Types that threw NotImplementedException during an earlier Draw are skipped at once.
            if (m_worldDraw.UnsupportedEntityTypes.Contains(drawable.GetType()))
                return false;

            var ent = drawable as Entity;
            // Drawables that are not database entities have no layer to check and are always
            // drawn.
            if (ent == null)
                return true;
 
            var lId = ent.LayerId;
            // Entities whose layer id is null, erased or invalid are skipped, as are entities on
            // hidden or switched-off layers.
            if (lId.IsNull || lId.IsErased || !lId.IsValid)
                return false;

            var layer = (LayerTableRecord)lId.GetObject(OpenMode.ForRead);
            if (layer == null || layer.IsHidden || layer.IsOff)
                return false;

            return true;

        }

        /// <summary>
        /// Returns true both when the drawable is skipped and when it is drawn. It returns false
        /// only when drawing throws.
        /// </summary>
        public override bool Draw(Drawable value)
        {

            try
            {
                if (!NeedDraw(value))
                    return true;
                GIDrawableTraits gidt = m_worldDraw.DrawableTraits;
                // Fill is reset to never before the drawable applies its own attributes through
                // SetAttributes, so the drawable can still override it.
                gidt.FillType = FillType.FillNever;
                value.SetAttributes(gidt);
                bool handled = DrawEllipse(value);
                if(!handled)
                    value.WorldDraw(m_worldDraw);
                return true;
            }
            catch (NotImplementedException)
            {
                // The failing type is recorded once, so NeedDraw rejects later drawables of the
                // same type without trying them again.
                var t = value.GetType();
                if(!m_worldDraw.UnsupportedEntityTypes.Contains(t))
                    m_worldDraw.UnsupportedEntityTypes.Add(value.GetType());
                return false;
            }
            catch
            {
                // Any other exception is swallowed, and the drawable counts as not drawn.
                return false;
            }
        }
 
        public override bool Image(
          ImageBGRA32 imageSource,
          Point3d position,
          Vector3d u,
          Vector3d v)
        {
            // Images are not converted; only the reader is flagged.
            m_worldDraw.Reader.HasUnsupportedPrimitives = true;
            return false;
        }

        public override bool Image(
          ImageBGRA32 imageSource,
          Point3d position,
          Vector3d u,
          Vector3d v,
          TransparencyMode transparencyMode)
        {
            // Images with a transparency mode are not converted either; only the reader is
            // flagged.
            m_worldDraw.Reader.HasUnsupportedPrimitives = true;
            return false;
        }


        public override bool RowOfDots(
          Int32 count,
          Point3d start,
          Vector3d step)
        {
            // Rows of dots are not converted; only the reader is flagged.
            m_worldDraw.Reader.HasUnsupportedPrimitives = true;
            return false;
        }

        public override bool PushClipBoundary(ClipBoundary boundary)
        {
            // No clip boundary is pushed, so false is returned and the matching pop does nothing.
            return false;
        }


        public override void PopClipBoundary() { }


        /// <summary>
        /// Extents reported by drawables are ignored.
        /// </summary>
        public override void SetExtents(Extents3d extents)
        {
        }

        //Custom helper function to draw an ellipse
        private void Ellipse(Ellipse ellipse)
        {
            double startAng = ellipse.StartAngle;
            double sweepAng = ellipse.EndAngle - startAng;
            // The ellipse counts as closed when its sweep is within FUZZ of 2π. For example, start
            // 0 and end 2π sends the full-ellipse form to the sink, while start 0 and end π sends
            // the arc form.
            bool bIsClosed = fuzzyEqual(sweepAng, Math.PI * 2.0);

         
            this.AddGraphics((cRef, lwt, xMTW) =>
            {
                Point3d cen = ellipse.Center.TransformBy(xMTW) * m_conversion;
                Vector3d norm = ellipse.Normal.TransformBy(xMTW) * m_conversion;
                Vector3d maj = ellipse.MajorAxis.TransformBy(xMTW) * m_conversion;
                double majr = ellipse.MajorRadius * m_conversion;
                double minr = ellipse.MinorRadius * m_conversion;
                // The full ellipse is described by center, normal, major axis and both radii. The
                // open form replaces the normal with the minor axis and adds start point, end
                // point and sweep.
                if (bIsClosed)
                    m_worldDraw.Reader.Graphics.AddEllipse(cen, norm, maj, majr, minr,
                      cRef, Linetype.Solid, lwt);
                else
                {
                    Vector3d min = ellipse.MinorAxis.TransformBy(xMTW) * m_conversion;
                    Point3d start = ellipse.StartPoint.TransformBy(xMTW) * m_conversion;
                    Point3d end = ellipse.EndPoint.TransformBy(xMTW) * m_conversion;
                    m_worldDraw.Reader.Graphics.AddEllipse(cen, maj, min, majr, minr,
                      start, end, sweepAng, cRef, Linetype.Solid, lwt);
                }
                return false;
            });
        }

        static Matrix3d GetECSFromNormal(Vector3d vNormal)
        {
            // The normal is normalised first, so normals of different length but the same
            // direction share the cache and the result.
            Vector3d vNormalized = vNormal.GetNormal();

            // We keep a one-entry cache of each normal / matrix that we calculate on the assumption
            // that the same normal vector(s) will generally be used multiple times in a row:
            if (vNormalized == s_vCache)
                return s_xCache;

            // The Z normal maps to identity without touching the cache.
            if (Vector3d.ZAxis == vNormalized)
                return Matrix3d.Identity;

            //  Calculate arbitrary X vector:  Cross product the world Y axis with the normal to get the "OCSx" vector, 
            //  then normalize it:

            Vector3d vOCSx;

            //  "A point is arbitrarily chosen on the world Y axis and if it is near the world Z axis, 
            //  it is rejected and a new point is chosen..."
            if (Math.Abs(vNormalized.X) < ARBBOUND && Math.Abs(vNormalized.Y) < ARBBOUND)
                vOCSx = Vector3d.YAxis.CrossProduct(vNormalized);
            else
                vOCSx = Vector3d.ZAxis.CrossProduct(vNormalized);

            vOCSx = vOCSx.GetNormal();

            //  Calculate Y vector:  The cross product of the normal to our OCS vector, then normalize it
            
            Vector3d vOCSy = (vNormalized.CrossProduct(vOCSx));
            // Crossing the normal with the unit X direction gives the third axis, normalised,
            // which completes a right-handed frame with origin at the world origin.
            vOCSy = vOCSy.GetNormal();

            //  Create our matrix

            Matrix3d xform = SetCoordinateSystem(Point3d.Origin, vOCSx, vOCSy, vNormalized);

            //  Update stored cache and return matrix

            s_vCache = vNormalized;
            // The cache is overwritten on each miss, so alternating between two normals recomputes
            // the matrix each time.
            return (s_xCache = xform);
        }

        static bool fuzzyZero(double num)
        {
            // True only for values strictly inside plus or minus FUZZ.
            return num < FUZZ && num > -FUZZ;
        }

        void RenderSegment(Autodesk.AutoCAD.DatabaseServices.Polyline lwBuf, Point3d ptStartWCS, Point3d ptEndWCS, Point2d ptStart, Point2d ptEnd, int iPos)
        {
            // Render line between start and end (or arc if bulge is
            // not zero for the point)
            int index = iPos - 1;
            // The bulge stored at a vertex describes the segment that leaves that vertex, so the
            // segment ending at iPos reads the bulge at iPos-1.
            double bulge = lwBuf.GetBulgeAt(index);
            if (!fuzzyZero(bulge))
            {
                // A negative bulge means a clockwise arc. It is drawn counter-clockwise from the
                // end point instead, with a positive sweep.
                bool bCW = bulge < 0;

                // The ARX lwBuf vertex Points are all OCS coordinates
                Point2d ptS = ptStart;
                Point2d ptE = ptEnd;
                //  Now trace out the arc
                double t = 0.5 * (1.0 / bulge - bulge);
                // Center of the arc
                Point2d ptC = new Point2d(0.5 * (ptS.X + ptE.X - (ptE.Y - ptS.Y) * t),
                                           0.5 * (ptS.Y + ptE.Y + (ptE.X - ptS.X) * t));
                // Transform Center point to WCS
                Point3d ptCenter = new Point3d(ptC.X, ptC.Y, lwBuf.Elevation);
                // The center is lifted to the polyline's elevation and moved to WCS through its
                // OCS matrix. The vertex points passed in as WCS already are used unchanged.
                Matrix3d xOCS = lwBuf.Ecs;
                Point3d ptCenterWCS = ptCenter.TransformBy(xOCS);
                // The radius
                double radius = ptC.GetDistanceTo(ptS);
                // A zero radius draws nothing.
                if (radius > 0.0)
                {
                    // Get arc angle
                    double includedAngle = 4.0 * Math.Atan(bulge);
                    // Determine the normal
                    Vector3d vZ = lwBuf.Normal;
                    // Through CircularArc the center and start vector are again taken through the
                    // current model-to-world transform and scaled by the conversion factor.
                    Vector3d vStart = (bCW ? ptEndWCS : ptStartWCS) - ptCenterWCS;
                    // Add the arc
                    CircularArc(ptCenterWCS, radius, vZ, vStart, bCW ? -includedAngle : includedAngle, ArcType.ArcSimple);
                }
            }
            else
            {
                // A straight segment of zero length is skipped.
                if (ptStartWCS == ptEndWCS)
                {
            
                    return;
                }
                Point3dCollection pts = new Point3dCollection() {ptStartWCS, ptEndWCS};
                Vector3d vZ = lwBuf.Normal;
                // A straight segment goes out as a two-point polyline, which the Polyline overload
                // always sends as a single line.
                this.Polyline(pts, vZ, IntPtr.Zero);
            }
        }


        /// <summary>
        /// No per-segment attribute state is kept, so starting an attributes segment does nothing.
        /// </summary>
        public override void StartAttributesSegment() { }

        public override bool WorldLine(Point3d startPoint, Point3d endPoint)
        {
            // Lines given directly in world coordinates are not supported and throw. When this
            // happens during Draw, the drawable's type is added to the unsupported set.
            throw new NotImplementedException();
        }

        public override bool Polypoint(Point3dCollection points, Vector3dCollection normals, IntPtrCollection subentityMarkers)
        {
            // Point sets throw NotImplementedException. Through Draw, this marks the emitting
            // drawable type as unsupported.
            throw new NotImplementedException();
        }

        public override bool OwnerDraw(GdiDrawObject gdiDrawObject, Point3d position, Vector3d u, Vector3d v)
        {
            // Owner-drawn GDI content throws NotImplementedException, which Draw turns into an
            // unsupported type entry.
            throw new NotImplementedException();
        }

        public override bool EllipticalArc(Point3d center, Vector3d normal, double majorAxisLength, double minorAxisLength, double startDegreeInRads, double endDegreeInRads, double tiltDegreeInRads, ArcType arcType)
        {
            // Elliptical arcs given by angles throw here. Ellipse entities avoid this path through
            // DrawEllipse.
            throw new NotImplementedException();
        }

        public override bool Edge(Curve2dCollection e)
        {
            // Edge curves throw NotImplementedException, and Draw records the calling drawable's
            // type as unsupported.
            throw new NotImplementedException();
        }
    }
}
