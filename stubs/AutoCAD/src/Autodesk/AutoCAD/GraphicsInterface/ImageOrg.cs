// Stand-in for the AutoCAD graphics interface (Autodesk.AutoCAD.GraphicsInterface).
namespace Autodesk.AutoCAD.GraphicsInterface
{
    public enum ImageOrg { kBitonal = 1, kPalette = 2, kGray = 3, kRGBA = 4, kBGRA = 5, kARGB = 6, kABGR = 7, kBGR = 8, kRGB = 9 }
}
