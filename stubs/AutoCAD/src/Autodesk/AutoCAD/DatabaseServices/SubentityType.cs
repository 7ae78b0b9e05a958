// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum SubentityType { Null = 0, Face = 1, Edge = 2, Vertex = 3 }
}
