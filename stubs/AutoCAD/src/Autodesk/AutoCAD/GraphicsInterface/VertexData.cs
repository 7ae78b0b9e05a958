// Stand-in for the AutoCAD graphics interface (Autodesk.AutoCAD.GraphicsInterface).
using System;
using Autodesk.AutoCAD.Geometry;
namespace Autodesk.AutoCAD.GraphicsInterface
{
    public class VertexData { }
}
