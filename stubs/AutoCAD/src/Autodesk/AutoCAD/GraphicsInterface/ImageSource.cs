// Stand-in for the AutoCAD graphics interface (Autodesk.AutoCAD.GraphicsInterface).
namespace Autodesk.AutoCAD.GraphicsInterface
{
    public enum ImageSource { FromDwg = 0, FromOleObject = 1, FromRender = 2 }
}
