// Stand-in for the Inventor API: document kinds.
namespace Inventor
{
    public enum DocumentTypeEnum
    {
        kUnknownDocumentObject,
        kPartDocumentObject,
        kAssemblyDocumentObject,
        kDrawingDocumentObject
    }
}
