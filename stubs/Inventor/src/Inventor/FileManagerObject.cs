// Stand-in for the Inventor API: the stand-in has no template files; the default template is the empty name, from which
// Documents.Add makes an empty document of the kind asked for.
namespace Inventor
{
    internal partial class FileManagerObject : FileManager
    {
        public string GetTemplateFile(DocumentTypeEnum DocumentType) => string.Empty;
    }
}
