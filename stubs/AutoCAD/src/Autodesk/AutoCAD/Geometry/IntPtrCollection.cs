// Stand-in for the AutoCAD geometry library (Autodesk.AutoCAD.Geometry), real maths.
using System;
using System.Collections.Generic;
namespace Autodesk.AutoCAD.Geometry
{
    [Serializable]
    public class IntPtrCollection : List<IntPtr>
    {
        public IntPtrCollection() { }
        public IntPtrCollection(IEnumerable<IntPtr> items) : base(items) { }
    }
}
