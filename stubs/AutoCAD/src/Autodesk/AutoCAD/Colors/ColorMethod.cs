// Stand-in for the AutoCAD colour API (Autodesk.AutoCAD.Colors).
namespace Autodesk.AutoCAD.Colors
{
    public enum ColorMethod : byte { ByLayer = 0xC0, ByBlock = 0xC1, ByColor = 0xC2, ByAci = 0xC3, ByPen = 0xC4, Foreground = 0xC5, None = 0xC8 }
}
