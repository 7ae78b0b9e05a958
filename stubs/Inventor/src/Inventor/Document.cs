// Stand-in for the Inventor API: a document.
namespace Inventor
{
    public partial interface Document
    {
        string FullFileName { get; }
        DocumentTypeEnum DocumentType { get; }
        PropertySets PropertySets { get; }
        ReferencedOLEFileDescriptors ReferencedOLEFileDescriptors { get; }
        void Save();
        void SaveAs(string FileName, bool SaveCopyAs);
        void Close(bool SkipSave = false);
    }
}
