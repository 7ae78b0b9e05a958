// Stand-in for the AutoCAD graphics interface (Autodesk.AutoCAD.GraphicsInterface).
using System;
using Autodesk.AutoCAD.Geometry;
namespace Autodesk.AutoCAD.GraphicsInterface
{
    /// <summary>Traits of the geometry being drawn (declared on DrawableTraits in this stand-in).</summary>
    public abstract class SubEntityTraits { }
}
