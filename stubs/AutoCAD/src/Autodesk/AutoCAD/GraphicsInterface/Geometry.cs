// Stand-in for the AutoCAD graphics interface (Autodesk.AutoCAD.GraphicsInterface): abstract drawing base.
using System;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using Polyline = Autodesk.AutoCAD.GraphicsInterface.Polyline;
using Viewport = Autodesk.AutoCAD.GraphicsInterface.Viewport;

namespace Autodesk.AutoCAD.GraphicsInterface
{
    public abstract class Geometry
    {
        public abstract Matrix3d ModelToWorldTransform { get; }
        public abstract Matrix3d WorldToModelTransform { get; }
        public abstract bool PushModelTransform(Vector3d normal);
        public abstract bool PushModelTransform(Matrix3d matrix);
        public abstract bool PopModelTransform();
        public abstract Matrix3d PushPositionTransform(PositionBehavior behavior, Point3d offset);
        public abstract Matrix3d PushPositionTransform(PositionBehavior behavior, Point2d offset);
        public abstract Matrix3d PushScaleTransform(ScaleBehavior behavior, Point3d extents);
        public abstract Matrix3d PushScaleTransform(ScaleBehavior behavior, Point2d extents);
        public abstract Matrix3d PushOrientationTransform(OrientationBehavior behavior);
        public abstract bool Circle( Point3d center, double radius, Vector3d normal );
        public abstract bool Circle( Point3d firstPoint, Point3d secondPoint, Point3d thirdPoint);
        public abstract bool CircularArc( Point3d center, double radius, Vector3d normal, Vector3d startVector, double sweepAngle, ArcType arcType);
        public abstract bool CircularArc( Point3d start, Point3d point, Point3d endingPoint, ArcType arcType);
        public abstract bool Polyline( Point3dCollection points, Vector3d normal, IntPtr subEntityMarker);
        public abstract bool Polyline(Polyline polylineObj);
        public abstract bool PolyPolyline(PolylineCollection polylineCollection);
        public abstract bool Polygon(Point3dCollection points);
        public abstract bool Mesh( int rows, int columns, Point3dCollection points, EdgeData edgeData, FaceData faceData, VertexData vertexData, bool bAutoGenerateNormals);
        public abstract bool Shell( Point3dCollection points, IntegerCollection faces, EdgeData edgeData, FaceData faceData, VertexData vertexData, bool bAutoGenerateNormals);
        public abstract bool Text( Point3d position, Vector3d normal, Vector3d direction, double height, double width, double oblique, string message);
        public abstract bool Text( Point3d position, Vector3d normal, Vector3d direction, string message, bool raw, TextStyle textStyle);
        public abstract bool Xline(Point3d point1, Point3d point2);
        public abstract bool Ray(Point3d point1, Point3d point2);
        public abstract bool Polyline( Autodesk.AutoCAD.DatabaseServices.Polyline value, int fromIndex, int segments);
        public abstract bool Draw(Drawable value);
        public abstract bool Image( ImageBGRA32 imageSource, Point3d position, Vector3d u, Vector3d v);
        public abstract bool Image( ImageBGRA32 imageSource, Point3d position, Vector3d u, Vector3d v, TransparencyMode transparencyMode);
        public abstract bool RowOfDots( int count, Point3d start, Vector3d step);
        public abstract bool PushClipBoundary(ClipBoundary boundary);
        public abstract void PopClipBoundary();
        public abstract bool OwnerDraw(GdiDrawObject gdiDrawObject, Point3d position, Vector3d u, Vector3d v);
        public abstract bool EllipticalArc(Point3d center, Vector3d normal, double majorAxisLength, double minorAxisLength, double startDegreeInRads, double endDegreeInRads, double tiltDegreeInRads, ArcType arcType);
    }
}
