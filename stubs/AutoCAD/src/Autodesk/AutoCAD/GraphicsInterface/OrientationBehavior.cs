// Stand-in for the AutoCAD graphics interface (Autodesk.AutoCAD.GraphicsInterface).
namespace Autodesk.AutoCAD.GraphicsInterface
{
    public enum OrientationBehavior { Default = 0, Screen = 1, NoRotation = 2 }
}
