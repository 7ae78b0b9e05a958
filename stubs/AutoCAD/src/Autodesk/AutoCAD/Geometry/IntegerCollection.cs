// Stand-in for the AutoCAD geometry library (Autodesk.AutoCAD.Geometry), real maths.
using System;
using System.Collections.Generic;
namespace Autodesk.AutoCAD.Geometry
{
    [Serializable]
    public class IntegerCollection : List<int>
    {
        public IntegerCollection() { }
        public IntegerCollection(IEnumerable<int> items) : base(items) { }
    }
}
