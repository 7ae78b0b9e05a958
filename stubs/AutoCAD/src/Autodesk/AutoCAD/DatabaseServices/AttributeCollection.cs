// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
using System;
using System.Collections;
using System.Collections.Generic;
namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>The attribute references of one block reference, by id.</summary>
    [Serializable]
    public class AttributeCollection : IEnumerable
    {
        private readonly BlockReference m_owner;
        internal readonly List<ObjectId> m_ids = new List<ObjectId>();
        internal AttributeCollection(BlockReference owner) { m_owner = owner; }
        public int Count => m_ids.Count;
        public ObjectId this[int index] => m_ids[index];
        /// <summary>Adds the attribute to the owner's database and makes the reference its owner.</summary>
        public ObjectId AppendAttribute(AttributeReference attribute)
        {
            if (m_owner.Database == null) throw new Autodesk.AutoCAD.Runtime.Exception(Autodesk.AutoCAD.Runtime.ErrorStatus.NotInDatabase);
            m_owner.UpgradeOpen();
            var id = attribute.Database == null ? m_owner.Database.AddDBObject(attribute) : attribute.ObjectId;
            attribute.OwnerId = m_owner.ObjectId;
            m_ids.Add(id);
            return id;
        }
        public IEnumerator GetEnumerator() => m_ids.GetEnumerator();
    }
}
