// Stand-in for the AutoCAD graphics interface (Autodesk.AutoCAD.GraphicsInterface).
namespace Autodesk.AutoCAD.GraphicsInterface
{
    public enum ShadowFlags { ShadowsCastAndReceive = 0, ShadowsDoesNotCast = 1, ShadowsDoesNotReceive = 2, ShadowsIgnore = 3 }
}
