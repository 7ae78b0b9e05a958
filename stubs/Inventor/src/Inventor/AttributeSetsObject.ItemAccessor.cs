// Stand-in for the Inventor API: the accessor form of the item look-up.
namespace Inventor
{
    internal partial class AttributeSetsObject
    {
        public AttributeSet get_Item(string AttributeSetName) => Items.Get(AttributeSetName);
    }
}
