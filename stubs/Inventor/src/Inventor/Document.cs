// Stand-in for the Inventor API: a document.
namespace Inventor
{
    public partial interface Document
    {
        void SaveAs(string FileName, bool SaveCopyAs);
        void Close(bool SkipSave = false);
    }
}
