// Stand-in for the AutoCAD graphics interface (Autodesk.AutoCAD.GraphicsInterface).
namespace Autodesk.AutoCAD.GraphicsInterface
{
    public enum TransparencyMode { TransparencyOff = 0, Transparency1Bit = 1, Transparency8Bit = 2 }
}
