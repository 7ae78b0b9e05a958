// Stand-in for the Inventor API: the server's template files, geometry factory and part options.
namespace Inventor
{
    public partial interface InventorServer
    {
        FileManager FileManager { get; }
        TransientGeometry TransientGeometry { get; }
        PartOptions PartOptions { get; }
    }
}
