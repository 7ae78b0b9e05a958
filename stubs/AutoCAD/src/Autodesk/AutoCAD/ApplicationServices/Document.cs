// Stand-in for the AutoCAD host's documents (Autodesk.AutoCAD.ApplicationServices): a plain stand-in, no host program.
using Autodesk.AutoCAD.DatabaseServices;
namespace Autodesk.AutoCAD.ApplicationServices
{
    /// <summary>An open drawing of the host: its file name, database and editor.</summary>
    public class Document
    {
        public Document(Database database, string name) { Database = database; Name = name; Editor = new Autodesk.AutoCAD.EditorInput.Editor(); }
        public string Name { get; }
        public Database Database { get; }
        public Autodesk.AutoCAD.EditorInput.Editor Editor { get; }
    }
}
