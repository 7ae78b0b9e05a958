// Stand-in for the Inventor API: a property held in memory (values kept as strings in the file form).
namespace Inventor
{
    internal class PropertyObject : Property
    {
        internal PropertyObject(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }
        public object Value { get; set; }
    }
}
