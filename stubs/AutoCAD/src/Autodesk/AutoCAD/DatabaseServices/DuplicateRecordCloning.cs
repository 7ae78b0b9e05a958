// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum DuplicateRecordCloning { NotApplicable = 0, Ignore = 1, Replace = 2, Xref = 3, MangleName = 4, Merge = 5 }
}
