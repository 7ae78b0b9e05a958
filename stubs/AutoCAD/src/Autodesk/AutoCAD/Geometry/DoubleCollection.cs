// Stand-in for the AutoCAD geometry library (Autodesk.AutoCAD.Geometry), real maths.
using System;
using System.Collections.Generic;
namespace Autodesk.AutoCAD.Geometry
{
    [Serializable]
    public class DoubleCollection : List<double>
    {
        public DoubleCollection() { }
        public DoubleCollection(IEnumerable<double> items) : base(items) { }
    }
}
