// Stand-in for the Inventor API: one attribute held in memory.
namespace Inventor
{
    internal class AttributeObject : Attribute
    {
        private readonly AttributeSetObject m_owner;
        internal AttributeObject(AttributeSetObject owner, string name, ValueTypeEnum type, object value)
        {
            m_owner = owner; Name = name; ValueType = type; Value = value;
        }
        public string Name { get; }
        public ValueTypeEnum ValueType { get; }
        public object Value { get; set; }
        public void Delete() => m_owner.Items.Items.Remove(this);
    }
}
