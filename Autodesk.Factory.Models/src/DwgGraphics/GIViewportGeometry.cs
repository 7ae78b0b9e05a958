/*
 * Lets code that expects ViewportGeometry draw into an existing WorldGeometry. Each model,
 * position and scale transform call and each drawing primitive is passed straight to the wrapped
 * geometry, and that call's result is returned unchanged. Clip boundary calls are accepted but
 * have no effect. Eye-space, device-context, raster-image and owner-draw primitives draw nothing
 * and return false. The wrapper keeps no state of its own beyond the two references given to its
 * constructor.
 */
using System;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;

namespace Autodesk.Factory.Models.DwgGraphics
{
    /// <summary>
    /// Derives ViewportGeometry from WorldGeometry.
    /// </summary>
    internal sealed class GIViewportGeometry : ViewportGeometry
    {
        /// <summary>
        /// Receives every forwarded call, so all output and all pushed transforms end up on this
        /// object and not on the wrapper.
        /// </summary>
        private readonly WorldGeometry m_geom;
        private readonly ViewportDraw m_viewportDraw;

        /// <summary>
        /// Both arguments are required; passing null for either throws ArgumentNullException before
        /// any field is assigned, so a constructed instance never holds a null reference.
        /// </summary>
        public GIViewportGeometry(ViewportDraw viewportDraw, WorldGeometry geom)
        {
            if (viewportDraw == null)
                throw new ArgumentNullException("viewportDraw");
            if (geom == null)
                throw new ArgumentNullException("geom");

            m_viewportDraw = viewportDraw;
            m_geom = geom;
        }

        /// <summary>
        /// Read from the wrapped geometry on each access rather than cached, so transforms pushed
        /// through this wrapper or directly on the wrapped object are both seen here.
        /// </summary>
        public override Matrix3d ModelToWorldTransform => m_geom.ModelToWorldTransform;

        public override Matrix3d WorldToModelTransform => m_geom.WorldToModelTransform;

        /// <summary>
        /// Both push overloads and PopModelTransform act on the wrapped geometry's single transform
        /// stack. A push made here can therefore be balanced by a pop on either object, and each
        /// push needs exactly one matching pop.
        /// </summary>
        public override bool PushModelTransform(Vector3d normal)
        {
            return m_geom.PushModelTransform(normal);
        }

        public override bool PushModelTransform(Matrix3d matrix)
        {
            return m_geom.PushModelTransform(matrix);
        }

        public override bool PopModelTransform()
        {
            return m_geom.PopModelTransform();
        }

        /// <summary>
        /// The returned matrix comes from the wrapped geometry; the behaviour flag and the offset,
        /// whether 3D or 2D, are passed through without conversion.
        /// </summary>
        public override Matrix3d PushPositionTransform(PositionBehavior behavior, Point3d offset)
        {
            return m_geom.PushPositionTransform(behavior, offset);
        }

        public override Matrix3d PushPositionTransform(PositionBehavior behavior, Point2d offset)
        {
            return m_geom.PushPositionTransform(behavior, offset);
        }

        public override Matrix3d PushScaleTransform(ScaleBehavior behavior, Point3d extents)
        {
            return m_geom.PushScaleTransform(behavior, extents);
        }

        public override Matrix3d PushScaleTransform(ScaleBehavior behavior, Point2d extents)
        {
            return m_geom.PushScaleTransform(behavior, extents);
        }

        public override Matrix3d PushOrientationTransform(OrientationBehavior behavior)
        {
            return new Matrix3d();
        }

        /// <summary>
        /// Both circle forms, center with radius and normal or three points on the circle, are
        /// forwarded as given, and the wrapped geometry's success flag is returned.
        /// </summary>
        public override bool Circle(Point3d center, double radius, Vector3d normal)
        {
            return m_geom.Circle(center, radius, normal);
        }

        public override bool Circle(Point3d firstPoint, Point3d secondPoint, Point3d thirdPoint)
        {
            return m_geom.Circle(firstPoint, secondPoint, thirdPoint);
        }

        public override bool CircularArc(
            Point3d center,
            double radius,
            Vector3d normal,
            Vector3d startVector,
            double sweepAngle,
            ArcType arcType)
        {
            return m_geom.CircularArc(center, radius, normal, startVector, sweepAngle, arcType);
        }

        public override bool CircularArc(Point3d start, Point3d point, Point3d endingPoint, ArcType arcType)
        {
            return m_geom.CircularArc(start, point, endingPoint, arcType);
        }

        public override bool Polyline(Point3dCollection points, Vector3d normal, IntPtr subEntityMarker)
        {
            return m_geom.Polyline(points, normal, subEntityMarker);
        }

        public override bool Polyline(Polyline polylineObj)
        {
            return m_geom.Polyline(polylineObj);
        }

        public override bool PolyPolyline(PolylineCollection polylineCollection)
        {
            return m_geom.PolyPolyline(polylineCollection);
        }

        public override bool Polygon(Point3dCollection points)
        {
            return m_geom.Polygon(points);
        }

        /// <summary>
        /// The eight collections are forwarded in order without any check here that their counts
        /// agree, so matching the position counts and point counts is left entirely to the wrapped
        /// geometry.
        /// </summary>
        public override bool PolyPolygon(
            UInt32Collection numPolygonPositions,
            Point3dCollection polygonPositions,
            UInt32Collection numPolygonPoints,
            Point3dCollection polygonPoints,
            Autodesk.AutoCAD.Colors.EntityColorCollection outlineColors,
            LinetypeCollection outlineTypes,
            Autodesk.AutoCAD.Colors.EntityColorCollection fillColors,
            Autodesk.AutoCAD.Colors.TransparencyCollection fillOpacities)
        {
            return m_geom.PolyPolygon(
                numPolygonPositions, polygonPositions, numPolygonPoints, polygonPoints, outlineColors,
                outlineTypes, fillColors, fillOpacities);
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
            return m_geom.Mesh(rows, columns, points, edgeData, faceData, vertexData, bAutoGenerateNormals);
        }

        public override bool Shell(
            Point3dCollection points,
            IntegerCollection faces,
            EdgeData edgeData,
            FaceData faceData,
            VertexData vertexData,
            Boolean bAutoGenerateNormals)
        {
            return m_geom.Shell(points, faces, edgeData, faceData, vertexData, bAutoGenerateNormals);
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
            return m_geom.Text(position, normal, direction, height, width, oblique, message);
        }

        public override bool Text(
            Point3d position,
            Vector3d normal,
            Vector3d direction,
            string message,
            bool raw,
            Autodesk.AutoCAD.GraphicsInterface.TextStyle textStyle)
        {
            return m_geom.Text(position, normal, direction, message, raw, textStyle);
        }

        public override bool Xline(Point3d point1, Point3d point2)
        {
            return m_geom.Xline(point1, point2);
        }

        public override bool Ray(Point3d point1, Point3d point2)
        {
            return m_geom.Ray(point1, point2);
        }

        /// <summary>
        /// The database Polyline, start index and segment count are passed unchanged; this wrapper
        /// does not check that fromIndex plus segments stays within the polyline's vertex range.
        /// </summary>
        public override bool Polyline(Autodesk.AutoCAD.DatabaseServices.Polyline value, Int32 fromIndex, Int32 segments)
        {
            return m_geom.Polyline(value, fromIndex, segments);
        }

        /// <summary>
        /// A nested drawable is handed to the wrapped geometry, and the boolean it returns is
        /// passed back to the caller as-is.
        /// </summary>
        public override bool Draw(Drawable value)
        {
            return m_geom.Draw(value);
        }

        public override bool Image(ImageBGRA32 imageSource, Point3d position, Vector3d u, Vector3d v)
        {
            return m_geom.Image(imageSource, position, u, v);
        }

        public override bool Image(
            ImageBGRA32 imageSource,
            Point3d position,
            Vector3d u,
            Vector3d v,
            TransparencyMode transparencyMode)
        {
            return m_geom.Image(imageSource, position, u, v, transparencyMode);
        }

        public override bool RowOfDots(Int32 count, Point3d start, Vector3d step)
        {
            return m_geom.RowOfDots(count, start, step);
        }

        public override bool EllipticalArc(
            Point3d center,
            Vector3d normal,
            double majorAxisLength,
            double minorAxisLength,
            double startDegreeInRads,
            double endDegreeInRads,
            double tiltDegreeInRads,
            ArcType arcType)
        {
            return m_geom.EllipticalArc(
                center, normal, majorAxisLength, minorAxisLength, startDegreeInRads, endDegreeInRads,
                tiltDegreeInRads, arcType);
        }

        /// <summary>
        /// Returns true without storing the boundary, so the caller sees success but later
        /// primitives are not clipped to it.
        /// </summary>
        public override bool PushClipBoundary(ClipBoundary boundary)
        {
            return true;
        }

        /// <summary>
        /// Has nothing to undo, because PushClipBoundary keeps no state, so pushes and pops may be
        /// unbalanced without any effect here.
        /// </summary>
        public override void PopClipBoundary()
        {
        }

        /// <summary>
        /// Eye-coordinate primitives are not forwarded. Both PolylineEye and PolygonEye return
        /// false and draw nothing, whatever points they are given.
        /// </summary>
        public override bool PolylineEye(Point3dCollection points)
        {
            return false;
        }

        public override bool PolygonEye(Point3dCollection points)
        {
            return false;
        }

        /// <summary>
        /// Device-context primitives are handled the same way: they return false and draw nothing.
        /// </summary>
        public override bool DeviceContextPolyline(Point3dCollection points)
        {
            return false;
        }

        public override bool DeviceContextPolygon(Point3dCollection points)
        {
            return false;
        }

        /// <summary>
        /// None of the raster image arguments are read; the method returns false and draws nothing.
        /// </summary>
        public override bool DeviceContextRasterImage(
            Point3d origin,
            Vector3d u,
            Vector3d v,
            Matrix2d pixel,
            Autodesk.AutoCAD.DatabaseServices.ObjectId entityId,
            ImageOrg imageOrg,
            int imageWidth,
            int imageHeight,
            short imageColorDepth,
            bool transparency,
            ImageSource source,
            Vector3d unRotated,
            ImageOrg originalImage,
            Matrix2d unRotatedPixel,
            int unRotatedImageWidth,
            int unRotatedImageHeight)
        {
            return false;
        }

        /// <summary>
        /// The GDI draw object is ignored, and false is returned without drawing.
        /// </summary>
        public override bool OwnerDraw(
            GdiDrawObject gdiDrawObject,
            Point3d position,
            Vector3d u,
            Vector3d v)
        {
            return false;
        }
    }
}
