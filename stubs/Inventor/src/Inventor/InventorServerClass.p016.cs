// Stand-in for the Inventor API: the in-memory server's template files, geometry factory and part options; it also loads
// the IGES import translator stand-in.
namespace Inventor
{
    public partial class InventorServerClass
    {
        public InventorServerClass()
        {
            m_addIns.Add(new IgesTranslatorAddIn(m_documents));
        }

        public virtual FileManager FileManager { get; } = new FileManagerObject();
        public virtual TransientGeometry TransientGeometry { get; } = new TransientGeometryObject();
        public virtual PartOptions PartOptions { get; } = new PartOptionsObject();
    }
}
