// Stand-in for the AutoCAD graphics interface (Autodesk.AutoCAD.GraphicsInterface).
namespace Autodesk.AutoCAD.GraphicsInterface
{
    public enum DeviationType { MaxDevForCircle = 0, MaxDevForCurve = 1, MaxDevForBoundary = 2, MaxDevForIsoline = 3, MaxDevForFacet = 4 }
}
