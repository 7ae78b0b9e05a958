using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Factory.AutoCAD.DatabaseServices;

namespace Autodesk.Factory.AutoCAD.Models
{
    /// <summary>A station of the resource tree, with its rates, base point and 2D entities.</summary>
    [Serializable]
    public class Resource : Object
    {
        public string Identifier { get; set; }
        public double SetupCostRate { get; set; }
        public double ProcessingCostRate { get; set; }
        public double IdleCostRate { get; set; }
        public double PercentUptime { get; set; }
        public double EnergyConsumptionRate { get; set; }
        public ObjectId<BasePoint>? BasePointId { get; set; }
        private ObjectId[] m_entities = new ObjectId[0];
        /// <summary>The station's base point first (when it has one), then the 2D entities that draw it; set, the 2D entities (its base point stays BasePointId's).</summary>
        public ObjectId[] Entities
        {
            get => (BasePointId.HasValue ? new[] { BasePointId.Value.Id } : new ObjectId[0]).Concat(m_entities).ToArray();
            set => m_entities = value.Where(id => !BasePointId.HasValue || id != BasePointId.Value.Id).ToArray();
        }
        private List<ObjectId<Resource>> m_children = new List<ObjectId<Resource>>();
        public ObjectId<Resource> Parent { get; set; }
        public IEnumerable<ObjectId<Resource>> Children => m_children.Where(id => !id.IsErased).ToList();
        /// <summary>Puts the child in the database (when new) and lists it here; the child's Parent is set by the caller.</summary>
        public void AddChild(Resource child) { m_children.Add(Own(child)); }
        public bool ContainsChild(ObjectId<Resource> id) => m_children.Contains(id);
        public bool RemoveChild(ObjectId<Resource> id) => m_children.Remove(id);
    }
}
