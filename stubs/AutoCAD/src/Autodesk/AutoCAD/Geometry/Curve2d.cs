// Stand-in for the AutoCAD geometry library (Autodesk.AutoCAD.Geometry), real maths.
using System;
namespace Autodesk.AutoCAD.Geometry
{
    [Serializable]
    public abstract class Curve2d
    {
        public abstract bool IsOn(Point2d point);
    }
}
