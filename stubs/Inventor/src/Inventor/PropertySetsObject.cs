// Stand-in for the Inventor API: a document's property sets, held in memory.
using System;
using System.Collections;
using System.Xml.Linq;

namespace Inventor
{
    internal class PropertySetsObject : PropertySets
    {
        internal readonly NamedItems<PropertySetObject> Items = new NamedItems<PropertySetObject>(s => s.Name);

        public int Count => Items.Count;
        public PropertySet this[object Index] => Items.Get(Index);

        public PropertySet Add(string Name, object InternalName = null)
        {
            if (Items.Find(Name) != null)
                throw new ArgumentException("Property set " + Name + " already exists");
            var s = new PropertySetObject(this, Name, InternalName as string ?? Guid.NewGuid().ToString("B"));
            Items.Items.Add(s);
            return s;
        }

        public IEnumerator GetEnumerator() => Items.GetEnumerator();

        internal XElement ToXml()
        {
            var e = new XElement("PropertySets");
            foreach (var s in Items.Items)
                e.Add(s.ToXml());
            return e;
        }

        internal void ReadXml(XElement e)
        {
            if (e == null) return;
            foreach (var x in e.Elements("PropertySet"))
                ((PropertySetObject)Add((string)x.Attribute("Name"), (string)x.Attribute("InternalName"))).ReadXml(x);
        }
    }
}
