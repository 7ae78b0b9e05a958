/*
 * Keeps an operation's connection ids in insertion order. Items returns a new array without erased
 * ids, while Remove searches the full list, drops only the first match and returns false when
 * there is none.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Factory.AutoCAD.DatabaseServices;

namespace Autodesk.Factory.AutoCAD.Models
{
    /// <summary>The input or output connections of an operation.</summary>
    [Serializable]
    public class ProcessOperationConnectionList
    {
        private readonly List<ObjectId<ProcessOperationConnection>> m_items = new List<ObjectId<ProcessOperationConnection>>();
        public ObjectId<ProcessOperationConnection>[] Items => m_items.Where(id => !id.IsErased).ToArray();
        public void Add(ObjectId<ProcessOperationConnection> id) => m_items.Add(id);
        public bool Remove(ObjectId<ProcessOperationConnection> id) => m_items.Remove(id);
    }
}
