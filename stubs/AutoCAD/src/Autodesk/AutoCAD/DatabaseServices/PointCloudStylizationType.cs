// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum PointCloudStylizationType { ScanColor = 0, ObjectColor = 1, NormalRamp = 2, HeightRamp = 3, IntensityRamp = 4, ClassificationRamp = 5 }
}
