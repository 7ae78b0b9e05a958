// Stand-in for the AutoCAD graphics interface (Autodesk.AutoCAD.GraphicsInterface).
namespace Autodesk.AutoCAD.GraphicsInterface
{
    public enum PositionBehavior { Default = 0, Screen = 1, NotRotated = 2 }
}
