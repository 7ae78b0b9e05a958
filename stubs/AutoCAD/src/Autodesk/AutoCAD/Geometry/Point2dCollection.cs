// Stand-in for the AutoCAD geometry library (Autodesk.AutoCAD.Geometry), real maths.
using System.Collections.Generic;
namespace Autodesk.AutoCAD.Geometry
{
    public class Point2dCollection : List<Point2d>
    {
        public Point2dCollection() { }
        public Point2dCollection(int capacity) : base(capacity) { }
    }
}
