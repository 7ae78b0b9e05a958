// Stand-in for the AutoCAD graphics interface (Autodesk.AutoCAD.GraphicsInterface).
namespace Autodesk.AutoCAD.GraphicsInterface
{
    public enum ArcType { ArcSimple = 0, ArcSector = 1, ArcChord = 2 }
}
