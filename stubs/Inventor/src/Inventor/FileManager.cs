// Stand-in for the Inventor API: the file manager (template files).
namespace Inventor
{
    public partial interface FileManager
    {
        string GetTemplateFile(DocumentTypeEnum DocumentType);
    }
}
