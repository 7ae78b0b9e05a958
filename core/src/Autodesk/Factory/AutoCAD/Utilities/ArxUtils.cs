using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Factory.AutoCAD.Utilities
{
    /// <summary>Database-level helpers of the host API.</summary>
    public static class ArxUtils
    {
        /// <summary>Copies the source drawing's blocks into the owner (the destination's block table); blocks the destination already has are kept.</summary>
        public static void WblockCloneObjects(Database sourceDatabase, ObjectIdCollection objectIds, ObjectId ownerId, IdMapping mapping)
        {
            sourceDatabase.WblockCloneObjects(objectIds, ownerId, mapping, DuplicateRecordCloning.Ignore, false);
        }
    }
}
