using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Factory.AutoCAD.DatabaseServices;

namespace Autodesk.Factory.AutoCAD.Models
{
    /// <summary>A part of the product tree.</summary>
    [Serializable]
    public class Product : Object
    {
        public string Identifier { get; set; }
        private List<ObjectId<Product>> m_children = new List<ObjectId<Product>>();
        public ObjectId<Product> Parent { get; set; }
        public IEnumerable<ObjectId<Product>> Children => m_children.Where(id => !id.IsErased).ToList();
        /// <summary>Puts the child in the database (when new) and lists it here; the child's Parent is set by the caller.</summary>
        public void AddChild(Product child) { m_children.Add(Own(child)); }
        public bool ContainsChild(ObjectId<Product> id) => m_children.Contains(id);
        public bool RemoveChild(ObjectId<Product> id) => m_children.Remove(id);
    }
}
