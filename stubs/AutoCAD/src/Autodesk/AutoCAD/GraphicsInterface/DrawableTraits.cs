// Stand-in for the AutoCAD graphics interface (Autodesk.AutoCAD.GraphicsInterface): abstract drawing base.
using System;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using Polyline = Autodesk.AutoCAD.GraphicsInterface.Polyline;
using Viewport = Autodesk.AutoCAD.GraphicsInterface.Viewport;

namespace Autodesk.AutoCAD.GraphicsInterface
{
    public abstract class DrawableTraits : SubEntityTraits
    {
        public enum LayerFlags { None = 0, Off = 1, Frozen = 2, Zero = 4, Locked = 8 }
        public enum HighlightProperty { HighlightLineWeight = 0, HighlightLineType = 1, HighlightColor = 2 }
        /// <summary>
        /// This stub declares Color here; in AutoCAD, Color, Layer and LineType are inherited from
        /// SubEntityTraits, so they can be set through CommonDraw.SubEntityTraits without a cast.
        /// </summary>
        public abstract short Color { get; set; }
        public abstract EntityColor TrueColor { get; set; }
        public abstract Transparency Transparency { get; set; }
        public abstract Autodesk.AutoCAD.DatabaseServices.ObjectId Layer { get; set; }
        public abstract Autodesk.AutoCAD.DatabaseServices.ObjectId LineType { get; set; }
        public abstract void SetSelectionMarker( IntPtr markerId );
        public abstract FillType FillType { get; set; }
        public abstract Autodesk.AutoCAD.DatabaseServices.LineWeight LineWeight { get; set; }
        public abstract double LineTypeScale { get; set; }
        public abstract double Thickness { get; set; }
        public abstract void SetupForEntity(Autodesk.AutoCAD.DatabaseServices.Entity entity);
        public abstract void AddLight(Autodesk.AutoCAD.DatabaseServices.ObjectId lightId);
        protected abstract void SetLayerFlags(DrawableTraits.LayerFlags flags);
        public abstract int DrawFlags { get; set; }
        public abstract Mapper Mapper { get; set; }
        public abstract Autodesk.AutoCAD.DatabaseServices.ObjectId Material { get; set; }
        public abstract Autodesk.AutoCAD.DatabaseServices.PlotStyleDescriptor PlotStyleDescriptor { get; set; }
        public abstract bool Sectionable { get; set; }
        public abstract ShadowFlags ShadowFlags { get; set; }
        public abstract Autodesk.AutoCAD.DatabaseServices.ObjectId VisualStyle { get; set; }
        public abstract object GetHighlightProperty(DrawableTraits.HighlightProperty propertyType);
        public abstract void SetHighlightProperty(DrawableTraits.HighlightProperty propertyType, object value);
        public abstract Linetype LinePattern { get; set; }
        public abstract SelectionFlags SelectionFlags { get; set; }
        public abstract Fill Fill { get; set; }
        public abstract bool SelectionOnlyGeometry { get; set; }
    }
}
