// Stand-in for the Inventor API: colours, object collections and cameras.
namespace Inventor
{
    public partial interface TransientObjects
    {
        Color CreateColor(byte Red, byte Green, byte Blue);
        ObjectCollection CreateObjectCollection(object Collection = null);
        Camera CreateCamera();
    }
}
