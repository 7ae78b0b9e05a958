// Stand-in for the Inventor API: the server's file manager (templates).
namespace Inventor
{
    public partial interface InventorServerObject
    {
        FileManager FileManager { get; }
    }
}
