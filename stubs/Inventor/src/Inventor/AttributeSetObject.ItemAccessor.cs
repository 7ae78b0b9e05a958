// Stand-in for the Inventor API: the accessor form of the item look-up.
namespace Inventor
{
    internal partial class AttributeSetObject
    {
        public Attribute get_Item(string AttributeName) => Items.Get(AttributeName);
    }
}
