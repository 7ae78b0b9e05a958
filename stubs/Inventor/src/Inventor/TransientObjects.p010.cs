// Stand-in for the Inventor API: colours and object collections.
namespace Inventor
{
    public partial interface TransientObjects
    {
        Color CreateColor(byte Red, byte Green, byte Blue);
        ObjectCollection CreateObjectCollection(object Collection = null);
    }
}
