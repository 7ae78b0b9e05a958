// Stand-in for the Inventor API: the in-memory server also stands for the application object; the
// active document is the last one added or opened that is still open.
namespace Inventor
{
    public partial class InventorServerClass : Application
    {
        public virtual _Document ActiveDocument => m_documents.Active;
        public virtual _Document ActiveEditDocument => m_documents.Active;
        public virtual bool SilentOperation { get; set; }
        public virtual CommandManager CommandManager { get; } = new CommandManagerObject();
        public virtual TransactionManager TransactionManager { get; } = new TransactionManagerObject();
    }
}
