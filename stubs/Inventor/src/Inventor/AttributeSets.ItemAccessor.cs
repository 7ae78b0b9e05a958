// Stand-in for the Inventor API: the accessor form of the item look-up (part 003).
namespace Inventor
{
    public partial interface AttributeSets
    {
        AttributeSet get_Item(string AttributeSetName);
    }
}
