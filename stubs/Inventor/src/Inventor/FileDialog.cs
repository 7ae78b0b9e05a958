// Stand-in for the Inventor API: the host's file dialog.
namespace Inventor
{
    public interface FileDialog
    {
        string Filter { get; set; }
        string DialogTitle { get; set; }
        bool CancelError { get; set; }
        string FileName { get; set; }
        void ShowOpen();
        void ShowSave();
    }
}
