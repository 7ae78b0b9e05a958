// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;
namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>
    /// An associative array: a block reference (the array entity) whose block holds the source
    /// entities, with the array's parameters. Kept in the drawing; no items are laid out.
    /// </summary>
    [Serializable]
    public class AssocArray : DBObject
    {
        private readonly List<ObjectId> m_sourceEntities = new List<ObjectId>();
        private AssocArrayParameters m_parameters;

        public ObjectId EntityId { get; private set; }

        public IEnumerable<object> SourceEntities
        {
            get { foreach (var id in m_sourceEntities) yield return id; }
        }

        public AssocArrayParameters GetParameters() => m_parameters;

        public static bool IsAssociativeArray(ObjectId entityId) => !entityId.IsNull && entityId.Database.FindArray(entityId) != null;

        public static AssocArray GetAssociativeArray(ObjectId entityId) => entityId.Database.FindArray(entityId);

        /// <summary>
        /// What the host's ARRAY command does: the source entities move into a new anonymous block,
        /// referenced at the base point in the space that owned them.
        /// </summary>
        public static AssocArray CreateArray(ObjectIdCollection sourceEntities, Point3d basePoint, AssocArrayParameters parameters)
        {
            var db = sourceEntities[0].Database;
            var space = (BlockTableRecord)((Entity)sourceEntities[0].GetObject(OpenMode.ForRead)).OwnerId.GetObject(OpenMode.ForWrite);
            var bt = (BlockTable)db.BlockTableId.GetObject(OpenMode.ForWrite);
            var block = new BlockTableRecord { Name = "*U" + Guid.NewGuid().ToString("N") };
            var blockId = bt.Add(block);
            block.AssumeOwnershipOf(sourceEntities);
            var array = new AssocArray { m_parameters = parameters };
            array.m_sourceEntities.AddRange(sourceEntities);
            array.EntityId = space.AppendEntity(new BlockReference(basePoint, blockId));
            db.AddDBObject(array);
            return array;
        }
    }
}
