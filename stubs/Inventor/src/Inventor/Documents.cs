// Stand-in for the Inventor API: the server's open documents.
namespace Inventor
{
    public partial interface Documents
    {
        _Document Add(DocumentTypeEnum DocumentType, string TemplateFileName = "", bool CreateVisible = true);
        _Document Open(string FullDocumentName, bool OpenVisible = true);
    }
}
