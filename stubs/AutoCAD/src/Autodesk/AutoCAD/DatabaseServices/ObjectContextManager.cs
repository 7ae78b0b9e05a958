// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>The drawing's context collections: only the annotation scales ("ACDB_ANNOTATIONSCALES").</summary>
    public class ObjectContextManager
    {
        private readonly Database m_database;
        internal ObjectContextManager(Database database) { m_database = database; }

        /// <summary>The collection of that name, or null when the drawing has none.</summary>
        public ObjectContextCollection GetContextCollection(string collectionName) =>
            collectionName == "ACDB_ANNOTATIONSCALES" ? new ObjectContextCollection(collectionName, new ObjectContext(m_database.Cannoscale.Name)) : null;
    }
}
