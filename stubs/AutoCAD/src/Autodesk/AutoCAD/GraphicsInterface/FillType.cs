// Stand-in for the AutoCAD graphics interface (Autodesk.AutoCAD.GraphicsInterface).
namespace Autodesk.AutoCAD.GraphicsInterface
{
    public enum FillType { FillAlways = 1, FillNever = 2 }
}
