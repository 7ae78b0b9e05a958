// Stand-in for the Inventor API: a property set held in memory by its document.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Inventor
{
    internal class PropertySetObject : PropertySet
    {
        private readonly PropertySetsObject m_owner;
        internal readonly List<PropertyObject> Items = new List<PropertyObject>();

        internal PropertySetObject(PropertySetsObject owner, string name)
        {
            m_owner = owner;
            Name = name;
        }

        public string Name { get; }
        public int Count => Items.Count;

        /// <summary>By 1-based index or by name; a missing one throws as the API does.</summary>
        public Property this[object Index]
        {
            get
            {
                if (Index is int i)
                    return Items[i - 1];
                var found = Items.Find(p => p.Name == (string)Index);
                if (found == null)
                    throw new ArgumentException("No property named " + Index + " in set " + Name + ".");
                return found;
            }
        }

        public Property Add(object PropertyValue, object Name = null, object PropId = null)
        {
            string name = (string)Name;
            if (Items.Exists(p => p.Name == name))
                throw new ArgumentException("Property " + name + " already exists in set " + this.Name + ".");
            var property = new PropertyObject(this, name, PropertyValue);
            Items.Add(property);
            return property;
        }

        public void Delete() => m_owner.Items.Remove(this);

        public IEnumerator GetEnumerator() => Items.GetEnumerator();
    }
}
