// Stand-in for the AutoCAD geometry library (Autodesk.AutoCAD.Geometry), real maths.
using System;
using System.Collections.Generic;
namespace Autodesk.AutoCAD.Geometry
{
    [Serializable]
    public class UInt32Collection : List<uint>
    {
        public UInt32Collection() { }
        public UInt32Collection(IEnumerable<uint> items) : base(items) { }
    }
}
