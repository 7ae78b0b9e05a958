// Stand-in for the Inventor API: a document's property sets, kept in memory and in the document's
// stand-in file form.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Inventor
{
    internal class PropertySetsObject : PropertySets
    {
        internal readonly List<PropertySetObject> Items = new List<PropertySetObject>();

        public int Count => Items.Count;

        /// <summary>By 1-based index or by name; a missing one throws as the API does.</summary>
        public PropertySet this[object Index]
        {
            get
            {
                if (Index is int i)
                    return Items[i - 1];
                var found = Items.Find(s => s.Name == (string)Index);
                if (found == null)
                    throw new ArgumentException("No property set named " + Index + ".");
                return found;
            }
        }

        public PropertySet Add(string Name, object InternalName = null)
        {
            if (Items.Exists(s => s.Name == Name))
                throw new ArgumentException("Property set " + Name + " already exists.");
            var set = new PropertySetObject(this, Name);
            Items.Add(set);
            return set;
        }

        public IEnumerator GetEnumerator() => Items.GetEnumerator();
    }
}
