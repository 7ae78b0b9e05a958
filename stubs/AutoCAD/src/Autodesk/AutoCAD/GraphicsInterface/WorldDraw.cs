// Stand-in for the AutoCAD graphics interface (Autodesk.AutoCAD.GraphicsInterface): abstract drawing base.
using System;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using Polyline = Autodesk.AutoCAD.GraphicsInterface.Polyline;
using Viewport = Autodesk.AutoCAD.GraphicsInterface.Viewport;

namespace Autodesk.AutoCAD.GraphicsInterface
{
    public abstract class WorldDraw : CommonDraw
    {
        public abstract WorldGeometry Geometry { get; }
    }
}
