// The product's own error message of the dialog service (missing from the sources), from its callers:
// the caller's message, then what went wrong, in an error box.
using System;
using System.Windows;

namespace Autodesk.Factory.Core.Main
{
    public static class DialogServiceExtensions
    {
        /// <summary>The message box with a default result: the service's own answer is given back.</summary>
        public static MessageBoxResult ShowMessageBox(this IDialogService service, object owner, string messageBoxText, string caption,
            MessageBoxButton button, MessageBoxImage icon, MessageBoxResult defaultResult) =>
            service.ShowMessageBox(owner, messageBoxText, caption, button, icon);

        public static void ShowErrorMessage(this IDialogService service, object owner, Exception exception, string message, string caption)
        {
            string text = exception == null ? message : message + Environment.NewLine + Environment.NewLine + exception.Message;
            service.ShowMessageBox(owner, text, caption, MessageBoxButton.OK, MessageBoxImage.Error);
        }
    }
}
