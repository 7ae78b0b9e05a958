// Stand-in for the Inventor API: the attribute sets of one object, held in memory.
using System;
using System.Collections;
using System.Xml.Linq;

namespace Inventor
{
    internal partial class AttributeSetsObject : AttributeSets
    {
        internal readonly NamedItems<AttributeSetObject> Items = new NamedItems<AttributeSetObject>(s => s.Name);

        public int Count => Items.Count;
        public AttributeSet this[object Index] => Items.Get(Index);
        public bool get_NameIsUsed(string AttributeSetName) => Items.Find(AttributeSetName) != null;

        public AttributeSet Add(string AttributeSetName, bool CopyWithOwner = false)
        {
            if (get_NameIsUsed(AttributeSetName))
                throw new ArgumentException("Attribute set " + AttributeSetName + " already exists");
            // CopyWithOwner is ignored here, whereas in Inventor it decides whether the set is
            // copied along with its owner.
            var s = new AttributeSetObject(this, AttributeSetName);
            Items.Items.Add(s);
            return s;
        }

        public IEnumerator GetEnumerator() => Items.GetEnumerator();

        internal XElement ToXml()
        {
            var e = new XElement("AttributeSets");
            foreach (var s in Items.Items)
                e.Add(s.ToXml());
            return e;
        }

        internal void ReadXml(XElement e)
        {
            if (e == null) return;
            foreach (var x in e.Elements("AttributeSet"))
                ((AttributeSetObject)Add((string)x.Attribute("Name"))).ReadXml(x);
        }
    }
}
