// Stand-in for the Inventor API: how a file is attached to a document.
namespace Inventor
{
    public enum OLEDocumentTypeEnum
    {
        kOLEDocumentEmbeddingObject = 49665,
        kOLEDocumentLinkObject,
        kOLEDocumentSheetObject
    }
}
