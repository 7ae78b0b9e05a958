using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Factory.AutoCAD.DatabaseServices;

namespace Autodesk.Factory.AutoCAD.Models
{
    /// <summary>A product of the process analysis (a definition, or a usage under a parent).</summary>
    [Serializable]
    public partial class ProcessProduct : Object
    {
        public string Identifier { get; set; }
        public ProductVisibility Visibility { get; set; }
        private List<ObjectId<ProcessProductRef>> m_children = new List<ObjectId<ProcessProductRef>>();
        public ChildList Children => new ChildList(this);

        /// <summary>The references under a product; Add puts a new reference in the database.</summary>
        public sealed class ChildList : IEnumerable<ObjectId<ProcessProductRef>>
        {
            private readonly ProcessProduct m_owner;
            internal ChildList(ProcessProduct owner) { m_owner = owner; }
            public void Add(ProcessProductRef child) => m_owner.m_children.Add(m_owner.Own(child));
            public IEnumerator<ObjectId<ProcessProductRef>> GetEnumerator() => m_owner.m_children.Where(id => !id.IsErased).ToList().GetEnumerator();
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
        }
    }
}
