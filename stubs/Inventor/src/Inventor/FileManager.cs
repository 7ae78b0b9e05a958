// Stand-in for the Inventor API: the file manager (template files).
namespace Inventor
{
    public interface FileManager
    {
        string GetTemplateFile(DocumentTypeEnum DocumentType);
    }
}
