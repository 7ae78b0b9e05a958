// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public static class SymbolUtilityServices
    {
        public static ObjectId GetBlockModelSpaceId(Database database) =>
            ((BlockTable)database.BlockTableId.GetObject(OpenMode.ForRead))[BlockTableRecord.ModelSpace];
    }
}
