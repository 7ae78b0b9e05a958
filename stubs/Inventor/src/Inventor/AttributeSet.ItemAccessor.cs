// Stand-in for the Inventor API: the accessor form of the item look-up.
namespace Inventor
{
    public partial interface AttributeSet
    {
        Attribute get_Item(string AttributeName);
    }
}
