// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public sealed partial class Database
    {
        public ObjectContextManager ObjectContextManager => new ObjectContextManager(this);

        /// <summary>The associative array whose array entity this is, or null.</summary>
        internal AssocArray FindArray(ObjectId entityId)
        {
            foreach (var o in m_objects.Values)
                if (!o.IsErased && o is AssocArray array && array.EntityId == entityId) return array;
            return null;
        }
    }
}
