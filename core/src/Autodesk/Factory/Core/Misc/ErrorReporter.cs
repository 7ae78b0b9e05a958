// The product's own error reporting (missing from the sources), written from its callers: it shows
// the error to the user in a message box.
using System.Windows.Forms;

namespace Autodesk.Factory.Core.Misc
{
    public static class ErrorReporter
    {
        public static void ReportError(string caption, string message)
        {
            System.Windows.Forms.MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
