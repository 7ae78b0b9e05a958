// Stand-in for the AutoCAD graphics interface (Autodesk.AutoCAD.GraphicsInterface).
using System;
using Autodesk.AutoCAD.Geometry;
namespace Autodesk.AutoCAD.GraphicsInterface
{
    public struct ColorRGBA
    {
        public ColorRGBA(byte red, byte green, byte blue, byte alpha) { Red = red; Green = green; Blue = blue; Alpha = alpha; }
        public byte Red { get; }
        public byte Green { get; }
        public byte Blue { get; }
        public byte Alpha { get; }
        public override string ToString() => "RGBA(" + Red + "," + Green + "," + Blue + "," + Alpha + ")";
    }
}
