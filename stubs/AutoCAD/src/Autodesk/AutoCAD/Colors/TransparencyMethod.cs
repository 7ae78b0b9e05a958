// Stand-in for the AutoCAD colour API (Autodesk.AutoCAD.Colors).
namespace Autodesk.AutoCAD.Colors
{
    public enum TransparencyMethod { ByLayer = 0, ByBlock = 1, ByAlpha = 2, ErrorValue = 3 }
}
