// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum AnnotativeStates { NotApplicable = 0, False = 1, True = 2 }
}
