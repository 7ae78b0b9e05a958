// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>A context an object can be shown in (an annotation scale), by name.</summary>
    public class ObjectContext
    {
        public ObjectContext(string name) { Name = name; }
        public string Name { get; }
    }
}
