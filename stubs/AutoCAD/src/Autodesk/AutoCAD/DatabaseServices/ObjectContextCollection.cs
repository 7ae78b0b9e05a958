// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>A collection of contexts; its current one (for annotation scales: the drawing's current scale).</summary>
    public class ObjectContextCollection
    {
        internal ObjectContextCollection(string name, ObjectContext current) { Name = name; CurrentContext = current; }
        public string Name { get; }
        public ObjectContext CurrentContext { get; }
    }
}
