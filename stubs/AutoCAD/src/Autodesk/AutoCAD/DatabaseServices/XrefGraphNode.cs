// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>A drawing in the xref graph: the host (root) or an attached xref.</summary>
    public class XrefGraphNode
    {
        internal XrefGraphNode(string name, ObjectId blockTableRecordId, Database database, XrefStatus status)
        { Name = name; BlockTableRecordId = blockTableRecordId; Database = database; XrefStatus = status; }
        public string Name { get; }
        public ObjectId BlockTableRecordId { get; }
        public Database Database { get; }
        public XrefStatus XrefStatus { get; }
        public bool IsNested => false;
    }
}
