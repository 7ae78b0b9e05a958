// Stand-in for the Inventor API: the template for a document type, measuring system and drafting standard.
namespace Inventor
{
    public partial interface FileManager
    {
        string GetTemplateFile(DocumentTypeEnum DocumentType, SystemOfMeasureEnum SystemOfMeasure, DraftingStandardEnum DraftingStandard, object Client);
    }
}
