// Stand-in for the AutoCAD graphics interface (Autodesk.AutoCAD.GraphicsInterface).
using System;
using Autodesk.AutoCAD.Geometry;
namespace Autodesk.AutoCAD.GraphicsInterface
{
    /// <summary>Anything that draws itself: sets its traits, then sends its geometry to a WorldDraw.</summary>
    [Serializable]
    public abstract class Drawable
    {
        public virtual Autodesk.AutoCAD.DatabaseServices.ObjectId Id => Autodesk.AutoCAD.DatabaseServices.ObjectId.Null;
        public virtual int SetAttributes(DrawableTraits traits) => 0;
        public virtual bool WorldDraw(WorldDraw wd) => true;
    }
}
