// Stand-in for the AutoCAD geometry library (Autodesk.AutoCAD.Geometry): only named in a drawing signature.
using System;
namespace Autodesk.AutoCAD.Geometry
{
    [Serializable]
    public struct Matrix2d { }
}
