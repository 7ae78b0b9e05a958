// Stand-in for the AutoCAD graphics interface (Autodesk.AutoCAD.GraphicsInterface).
namespace Autodesk.AutoCAD.GraphicsInterface
{
    public enum RegenType { InvalidRegenType = 0, StandardDisplay = 2, HideOrShadeCommand = 3, RenderCommand = 4, ForExplode = 5 }
}
