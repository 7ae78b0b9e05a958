// Stand-in for the AutoCAD graphics interface (Autodesk.AutoCAD.GraphicsInterface).
namespace Autodesk.AutoCAD.GraphicsInterface
{
    public enum Linetype { Solid = 0, Dashed = 1, Dotted = 2, Dashdot = 3 }
}
