// Stand-in for the AutoCAD geometry library (Autodesk.AutoCAD.Geometry), real maths.
using System;
using System.Collections.Generic;
namespace Autodesk.AutoCAD.Geometry
{
    [Serializable]
    public class Curve2dCollection : List<Curve2d>
    {
        public Curve2dCollection() { }
        public Curve2dCollection(IEnumerable<Curve2d> items) : base(items) { }
    }
}
