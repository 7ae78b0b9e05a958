// Stand-in for the AutoCAD graphics interface (Autodesk.AutoCAD.GraphicsInterface): abstract drawing base.
using System;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using Polyline = Autodesk.AutoCAD.GraphicsInterface.Polyline;
using Viewport = Autodesk.AutoCAD.GraphicsInterface.Viewport;

namespace Autodesk.AutoCAD.GraphicsInterface
{
    public abstract class Viewport
    {
        public abstract Matrix3d ModelToEyeTransform { get; }
        public abstract Matrix3d EyeToModelTransform { get; }
        public abstract Matrix3d WorldToEyeTransform { get; }
        public abstract Matrix3d EyeToWorldTransform { get; }
        public abstract bool IsPerspective { get; }
        public abstract Point3d DoPerspective(Point3d value);
        public abstract Point3d DoInversePerspective(Point3d value);
        public abstract Point2d GetNumPixelsInUnitSquare(Point3d givenWorldPoint);
        public abstract Point3d CameraLocation { get; }
        public abstract Point3d CameraTarget { get; }
        public abstract Vector3d CameraUpVector { get; }
        public abstract IntPtr ViewportId { get; }
        public abstract int AcadWindowId { get; }
        public abstract Autodesk.AutoCAD.DatabaseServices.Extents2d DeviceContextViewportCorners { get; }
        public abstract FrontAndBackClipping FrontAndBackClipping { get; }
        public abstract double LinetypeScaleMultiplier { get; }
        public abstract double LinetypeGenerationCriteria { get; }
    }
}
