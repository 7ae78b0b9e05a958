// Stand-in for the Inventor API: a property set held in memory.
using System;
using System.Collections;
using System.Xml.Linq;

namespace Inventor
{
    internal class PropertySetObject : PropertySet
    {
        private readonly PropertySetsObject m_owner;
        internal readonly NamedItems<PropertyObject> Items = new NamedItems<PropertyObject>(p => p.Name);

        internal PropertySetObject(PropertySetsObject owner, string name, string internalName)
        {
            m_owner = owner; Name = name; InternalName = internalName;
        }

        public string Name { get; }
        public string InternalName { get; }
        public int Count => Items.Count;
        public Property this[object Index] => Items.Get(Index);

        public Property Add(object PropValue, object Name = null, object PropId = null)
        {
            string name = Name as string;
            if (string.IsNullOrEmpty(name) || Items.Find(name) != null)
                throw new ArgumentException("Property name missing or already used: " + name);
            var p = new PropertyObject(this, name, PropValue);
            Items.Items.Add(p);
            return p;
        }

        /// <summary>
        /// Removes any set, built-in ones included, whereas Inventor refuses to delete its built-in
        /// property sets.
        /// </summary>
        public void Delete() => m_owner.Items.Items.Remove(this);
        public IEnumerator GetEnumerator() => Items.GetEnumerator();

        internal XElement ToXml()
        {
            var e = new XElement("PropertySet", new XAttribute("Name", Name), new XAttribute("InternalName", InternalName ?? ""));
            foreach (var p in Items.Items)
                e.Add(StoredValue.Write("Property", p.Name, p.Value));
            return e;
        }

        internal void ReadXml(XElement e)
        {
            foreach (var x in e.Elements("Property"))
                Add(StoredValue.Read(x), (string)x.Attribute("Name"), null);
        }
    }
}
