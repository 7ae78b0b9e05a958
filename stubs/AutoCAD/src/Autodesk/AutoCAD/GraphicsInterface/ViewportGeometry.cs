// Stand-in for the AutoCAD graphics interface (Autodesk.AutoCAD.GraphicsInterface): abstract drawing base.
using System;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using Polyline = Autodesk.AutoCAD.GraphicsInterface.Polyline;
using Viewport = Autodesk.AutoCAD.GraphicsInterface.Viewport;

namespace Autodesk.AutoCAD.GraphicsInterface
{
    public abstract class ViewportGeometry : Geometry
    {
        public abstract bool PolyPolygon( UInt32Collection numPolygonPositions, Point3dCollection polygonPositions, UInt32Collection numPolygonPoints, Point3dCollection polygonPoints, Autodesk.AutoCAD.Colors.EntityColorCollection outlineColors, LinetypeCollection outlineTypes, Autodesk.AutoCAD.Colors.EntityColorCollection fillColors, Autodesk.AutoCAD.Colors.TransparencyCollection fillOpacities);
        public abstract bool PolylineEye(Point3dCollection points);
        public abstract bool PolygonEye(Point3dCollection points);
        public abstract bool DeviceContextPolyline(Point3dCollection points);
        public abstract bool DeviceContextPolygon(Point3dCollection points);
        public abstract bool DeviceContextRasterImage( Point3d origin, Vector3d u, Vector3d v, Matrix2d pixel, Autodesk.AutoCAD.DatabaseServices.ObjectId entityId, ImageOrg imageOrg, int imageWidth, int imageHeight, short imageColorDepth, bool transparency, ImageSource source, Vector3d unRotated, ImageOrg originalImage, Matrix2d unRotatedPixel, int unRotatedImageWidth, int unRotatedImageHeight);
    }
}
