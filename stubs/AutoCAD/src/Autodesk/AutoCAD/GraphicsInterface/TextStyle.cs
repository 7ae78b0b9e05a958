// Stand-in for the AutoCAD graphics interface (Autodesk.AutoCAD.GraphicsInterface).
using System;
using Autodesk.AutoCAD.Geometry;
namespace Autodesk.AutoCAD.GraphicsInterface
{
    public class TextStyle
    {
        public double TextSize { get; set; } = 1.0;
        public bool UpsideDown { get; set; }
        public bool Backward { get; set; }
        public string FileName { get; set; } = "txt";
    }
}
