// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
using System;
using System.Collections;
using System.Collections.Generic;
namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>A block: the entities it owns, in the order appended; enumerates their ids.</summary>
    [Serializable]
    public sealed partial class BlockTableRecord : SymbolTableRecord, IEnumerable<ObjectId>
    {
        public const string ModelSpace = "*Model_Space";
        public const string PaperSpace = "*Paper_Space";
        private List<ObjectId> m_entities = new List<ObjectId>();
        public ObjectId AppendEntity(Entity entity)
        {
            if (Database == null) throw new Autodesk.AutoCAD.Runtime.Exception(Autodesk.AutoCAD.Runtime.ErrorStatus.NotInDatabase);
            UpgradeOpen();
            var id = entity.Database == null ? Database.AddDBObject(entity) : entity.ObjectId;
            entity.OwnerId = ObjectId;
            m_entities.Add(id);
            return id;
        }
        public IEnumerator<ObjectId> GetEnumerator() => m_entities.FindAll(id => !id.IsErased).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
