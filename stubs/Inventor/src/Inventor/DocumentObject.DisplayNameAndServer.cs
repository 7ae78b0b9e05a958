// Stand-in for the Inventor API: the document's display name and server.
namespace Inventor
{
    internal partial class DocumentObject
    {
        public string DisplayName => FullFileName.Length == 0 ? DocumentType.ToString() : System.IO.Path.GetFileName(FullFileName);

        internal InventorServerClass Application => m_owner.Application;

        internal DocumentsObject Owner => m_owner;
    }
}
