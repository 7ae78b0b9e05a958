// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
using System;
using System.Collections.Generic;
namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>The drawing order of a block's entities: entities not placed keep their append order, after the placed ones.</summary>
    [Serializable]
    public class DrawOrderTable : DBObject
    {
        private List<ObjectId> m_order = new List<ObjectId>();
        internal BlockTableRecord Block => (BlockTableRecord)OwnerId.GetObject(OpenMode.ForRead);
        public ObjectIdCollection GetFullDrawOrder(byte honorSortentsMask)
        {
            var result = new ObjectIdCollection();
            foreach (var id in m_order) if (!id.IsErased) result.Add(id);
            foreach (ObjectId id in Block) if (!result.Contains(id)) result.Add(id);
            return result;
        }
        /// <summary>Puts the entities in the given order, in the slots they hold among themselves.</summary>
        public void SetRelativeDrawOrder(ObjectIdCollection ids)
        {
            UpgradeOpen();
            var full = GetFullDrawOrder(0);
            var slots = new List<int>();
            for (int i = 0; i < full.Count; i++) if (ids.Contains(full[i])) slots.Add(i);
            for (int i = 0; i < slots.Count && i < ids.Count; i++) full[slots[i]] = ids[i];
            m_order = new List<ObjectId>(full);
        }
    }
}
