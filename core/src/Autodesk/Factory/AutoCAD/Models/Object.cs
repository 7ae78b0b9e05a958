using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Factory.AutoCAD.DatabaseServices;

namespace Autodesk.Factory.AutoCAD.Models
{
    /// <summary>Base of the factory's drawing objects: an identity and a display name.</summary>
    [Serializable]
    public class Object : DBObject
    {
        public Guid Guid { get; set; } = Guid.NewGuid();
        public string DisplayName { get; set; }

        /// <summary>Puts a new object in this object's database (owned by this object) and returns its id.</summary>
        protected ObjectId<T> Own<T>(T obj) where T : DBObject
        {
            var id = obj.Database == null ? Database.AddDBObject(obj) : obj.ObjectId;
            return new ObjectId<T>(id);
        }
    }
}
