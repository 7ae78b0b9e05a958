// Stand-in for the Inventor API: the accessor form of the item look-up.
namespace Inventor
{
    public partial interface AttributeSets
    {
        AttributeSet get_Item(string AttributeSetName);
    }
}
