// Stand-in for the Inventor API: the server's coclass interface, made with new InventorServerClass().
namespace Inventor
{
    public partial interface InventorServer : InventorServerObject
    {
    }
}
