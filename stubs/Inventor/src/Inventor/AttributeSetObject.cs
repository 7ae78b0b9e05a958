// Stand-in for the Inventor API: an attribute set held in memory.
using System;
using System.Collections;
using System.Linq;
using System.Xml.Linq;

namespace Inventor
{
    internal partial class AttributeSetObject : AttributeSet
    {
        private readonly AttributeSetsObject m_owner;
        internal readonly NamedItems<AttributeObject> Items = new NamedItems<AttributeObject>(a => a.Name);

        internal AttributeSetObject(AttributeSetsObject owner, string name) { m_owner = owner; Name = name; }

        public string Name { get; }
        public int Count => Items.Count;
        public Attribute this[object Index] => Items.Get(Index);
        public bool get_NameIsUsed(string AttributeName) => Items.Find(AttributeName) != null;

        public Attribute Add(string AttributeName, ValueTypeEnum ValueType, object Value)
        {
            if (get_NameIsUsed(AttributeName))
                throw new ArgumentException("Attribute " + AttributeName + " already exists in " + Name);
            var a = new AttributeObject(this, AttributeName, ValueType, Value);
            Items.Items.Add(a);
            return a;
        }

        public void Delete() => m_owner.Items.Items.Remove(this);
        public IEnumerator GetEnumerator() => Items.GetEnumerator();

        internal XElement ToXml()
        {
            var e = new XElement("AttributeSet", new XAttribute("Name", Name));
            foreach (var a in Items.Items)
            {
                var x = StoredValue.Write("Attribute", a.Name, a.Value);
                x.Add(new XAttribute("ValueType", a.ValueType));
                e.Add(x);
            }
            return e;
        }

        internal void ReadXml(XElement e)
        {
            foreach (var x in e.Elements("Attribute"))
                Add((string)x.Attribute("Name"), (ValueTypeEnum)Enum.Parse(typeof(ValueTypeEnum), (string)x.Attribute("ValueType")), StoredValue.Read(x));
        }
    }
}
