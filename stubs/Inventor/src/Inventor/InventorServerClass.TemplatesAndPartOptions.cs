// Stand-in for the Inventor API: the in-memory server's template files, geometry factory and part options; it also loads
// the IGES import translator stand-in.
namespace Inventor
{
    public partial class InventorServerClass
    {
        public virtual FileManager FileManager { get; } = new FileManagerObject();
        public virtual PartOptions PartOptions { get; } = new PartOptionsObject();
    }
}
