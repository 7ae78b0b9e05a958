// Stand-in for the AutoCAD graphics interface (Autodesk.AutoCAD.GraphicsInterface).
namespace Autodesk.AutoCAD.GraphicsInterface
{
    public class FrontAndBackClipping { }
}
