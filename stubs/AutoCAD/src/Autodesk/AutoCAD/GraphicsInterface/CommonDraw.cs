// Stand-in for the AutoCAD graphics interface (Autodesk.AutoCAD.GraphicsInterface): abstract drawing base.
using System;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using Polyline = Autodesk.AutoCAD.GraphicsInterface.Polyline;
using Viewport = Autodesk.AutoCAD.GraphicsInterface.Viewport;

namespace Autodesk.AutoCAD.GraphicsInterface
{
    public abstract class CommonDraw
    {
        public abstract RegenType RegenType { get; }
        public abstract bool RegenAbort { get; }
        /// <summary>
        /// This stub's SubEntityTraits is empty, whereas AutoCAD's carries Color, Layer and other
        /// trait setters.
        /// </summary>
        public abstract SubEntityTraits SubEntityTraits { get; }
        public abstract Geometry RawGeometry { get; }
        public abstract bool IsDragging { get; }
        public abstract double Deviation(DeviationType deviationType, Point3d pointOnCurve);
        public abstract int NumberOfIsolines { get; }
        public abstract Context Context { get; }
    }
}
