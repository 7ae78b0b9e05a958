// Stand-in for the Inventor API: the stand-in has no template files (an empty name makes a default document).
namespace Inventor
{
    internal partial class FileManagerObject
    {
        public string GetTemplateFile(DocumentTypeEnum DocumentType, SystemOfMeasureEnum SystemOfMeasure, DraftingStandardEnum DraftingStandard, object Client)
            => GetTemplateFile(DocumentType);
    }
}
