using System.Diagnostics;
using System.Windows;

namespace Autodesk.Factory.Core.Main
{
    /// <summary>The dialog service of a process without a user interface: messages go to the trace and
    /// the first button is taken.</summary>
    public class TraceDialogService : IDialogService
    {
        public MessageBoxResult ShowMessageBox(object owner, string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon)
        {
            Trace.WriteLine(caption + ": " + messageBoxText);
            return button == MessageBoxButton.YesNo || button == MessageBoxButton.YesNoCancel ? MessageBoxResult.Yes : MessageBoxResult.OK;
        }
    }
}
