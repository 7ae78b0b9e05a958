/*
 * An entity holding only a position; its geometric extents are the zero-size box at that point.
 */
using System;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.Factory.AutoCAD.Models
{
    /// <summary>The insertion point of a station.</summary>
    [Serializable]
    [DxfName("FACTBASEPOINT")]
    public class BasePoint : Entity
    {
        public Point3d Position { get; set; }
        public override Extents3d GeometricExtents => new Extents3d(Position, Position);
    }
}
