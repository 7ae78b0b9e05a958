// Stand-in for the Inventor API: server members.
namespace Inventor
{
    public partial interface InventorServerObject
    {
        TransientGeometry TransientGeometry { get; }
        DesignProjectManager DesignProjectManager { get; }
    }
}
