// Stand-in for the AutoCAD graphics interface (Autodesk.AutoCAD.GraphicsInterface).
namespace Autodesk.AutoCAD.GraphicsInterface
{
    public enum SelectionFlags { NoSelectionFlags = 0, SelectionIgnore = 1 }
}
