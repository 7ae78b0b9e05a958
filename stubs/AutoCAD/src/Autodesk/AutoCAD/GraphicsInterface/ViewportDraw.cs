// Stand-in for the AutoCAD graphics interface (Autodesk.AutoCAD.GraphicsInterface): abstract drawing base.
using System;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using Polyline = Autodesk.AutoCAD.GraphicsInterface.Polyline;
using Viewport = Autodesk.AutoCAD.GraphicsInterface.Viewport;

namespace Autodesk.AutoCAD.GraphicsInterface
{
    public abstract class ViewportDraw : CommonDraw
    {
        public abstract Viewport Viewport { get; }
        public abstract ViewportGeometry Geometry { get; }
        public abstract int SequenceNumber { get; }
        public abstract bool IsValidId(IntPtr id);
        public abstract Autodesk.AutoCAD.DatabaseServices.ObjectId ViewportObjectId { get; }
    }
}
