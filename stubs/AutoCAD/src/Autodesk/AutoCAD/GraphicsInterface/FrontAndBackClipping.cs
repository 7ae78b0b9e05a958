// Stand-in for the AutoCAD graphics interface (Autodesk.AutoCAD.GraphicsInterface).
using System;
using Autodesk.AutoCAD.Geometry;
namespace Autodesk.AutoCAD.GraphicsInterface
{
    public class FrontAndBackClipping
    {
        public FrontAndBackClipping(bool clipFront, bool clipBack, double front, double back) { ClipFront = clipFront; ClipBack = clipBack; Front = front; Back = back; }
        public bool ClipFront { get; }
        public bool ClipBack { get; }
        public double Front { get; }
        public double Back { get; }
    }
}
