// Stand-in for the Inventor API: the in-memory server has no main window; its handle is 0 (no owner).
namespace Inventor
{
    public partial class InventorServerClass
    {
        public virtual int MainFrameHWND => 0;
    }
}
