// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum FileOpenMode { OpenTryForReadShare = 1, OpenForReadAndReadShare = 2, OpenForReadAndWriteNoShare = 3, OpenForReadAndAllShare = 4 }
}
