// Stand-in for the Inventor API: the server that holds the documents.
namespace Inventor
{
    internal partial class DocumentsObject
    {
        internal InventorServerClass Application;
    }
}
