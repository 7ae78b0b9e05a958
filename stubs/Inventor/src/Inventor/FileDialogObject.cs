// Stand-in for the Inventor API: the file dialog of a host without a screen. The host program answers
// it beforehand (InventorServerClass.FileDialogAnswer); no answer is a cancel, which throws when
// CancelError is set and leaves FileName empty otherwise.
using System.Runtime.InteropServices;

namespace Inventor
{
    internal class FileDialogObject : FileDialog
    {
        private readonly InventorServerClass m_host;

        public FileDialogObject(InventorServerClass host)
        {
            m_host = host;
        }

        public string Filter { get; set; }
        public string DialogTitle { get; set; }
        public bool CancelError { get; set; }
        public string FileName { get; set; } = string.Empty;

        public void ShowOpen()
        {
            Answer();
        }

        public void ShowSave()
        {
            Answer();
        }

        private void Answer()
        {
            string answer = m_host.FileDialogAnswer;
            if (string.IsNullOrEmpty(answer))
            {
                FileName = string.Empty;
                if (CancelError)
                    throw new COMException("The file dialog was cancelled.", unchecked((int)0x80004004));
                return;
            }
            FileName = answer;
        }
    }
}
