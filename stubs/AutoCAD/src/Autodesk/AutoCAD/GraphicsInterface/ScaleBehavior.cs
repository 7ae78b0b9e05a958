// Stand-in for the AutoCAD graphics interface (Autodesk.AutoCAD.GraphicsInterface).
namespace Autodesk.AutoCAD.GraphicsInterface
{
    public enum ScaleBehavior { Default = 0, ZoomInvariant = 1, ScreenInvariant = 2 }
}
