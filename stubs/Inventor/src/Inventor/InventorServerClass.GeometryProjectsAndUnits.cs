// Stand-in for the Inventor API: transient geometry and the design project manager; the documents know
// the server so definitions can name their application.
namespace Inventor
{
    public partial class InventorServerClass
    {
        private readonly TransientGeometryObject m_transientGeometry = new TransientGeometryObject();
        private readonly DesignProjectManagerObject m_designProjectManager = new DesignProjectManagerObject();

        public InventorServerClass()
        {
            m_documents.Application = this;
            m_addIns.Add(new IgesTranslatorAddIn(m_documents));
        }

        public virtual TransientGeometry TransientGeometry => m_transientGeometry;
        public virtual DesignProjectManager DesignProjectManager => m_designProjectManager;

        private readonly UnitsOfMeasureObject m_units = new UnitsOfMeasureObject();
        /// <summary>The active document's units; the application's own (millimetres) without an open document.</summary>
        public virtual UnitsOfMeasure UnitsOfMeasure => (m_documents.Active as DocumentObject)?.UnitsOfMeasure ?? m_units;
    }
}
