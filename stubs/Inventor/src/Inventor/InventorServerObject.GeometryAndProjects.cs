// Stand-in for the Inventor API: server members that part 003 uses.
namespace Inventor
{
    public partial interface InventorServerObject
    {
        TransientGeometry TransientGeometry { get; }
        DesignProjectManager DesignProjectManager { get; }
    }
}
