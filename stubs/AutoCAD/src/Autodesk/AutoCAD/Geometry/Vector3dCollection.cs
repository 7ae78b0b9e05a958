// Stand-in for the AutoCAD geometry library (Autodesk.AutoCAD.Geometry), real maths.
using System;
using System.Collections.Generic;
namespace Autodesk.AutoCAD.Geometry
{
    [Serializable]
    public class Vector3dCollection : List<Vector3d>
    {
        public Vector3dCollection() { }
        public Vector3dCollection(IEnumerable<Vector3d> items) : base(items) { }
    }
}
