// Stand-in for the Inventor API: one iProperty held in memory.
namespace Inventor
{
    internal class PropertyObject : Property
    {
        private readonly PropertySetObject m_owner;
        internal PropertyObject(PropertySetObject owner, string name, object value) { m_owner = owner; Name = name; Value = value; }
        public string Name { get; }
        public object Value { get; set; }
        public void Delete() => m_owner.Items.Items.Remove(this);
    }
}
