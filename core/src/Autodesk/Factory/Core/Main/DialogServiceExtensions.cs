// The product's own dialog service calls (missing from the sources), from their callers: a message
// with a default result, and an error message (the caller's message, then what went wrong, in an
// error box).
using System;
using System.Windows;

namespace Autodesk.Factory.Core.Main
{
    public static class DialogServiceExtensions
    {
        /// <summary>Shows the message; defaultResult is the answer when the service returns none.</summary>
        public static MessageBoxResult ShowMessageBox(this IDialogService service, object owner, string messageBoxText, string caption,
            MessageBoxButton button, MessageBoxImage icon, MessageBoxResult defaultResult)
        {
            MessageBoxResult result = service.ShowMessageBox(owner, messageBoxText, caption, button, icon);
            return result == MessageBoxResult.None ? defaultResult : result;
        }

        public static void ShowErrorMessage(this IDialogService service, object owner, Exception exception, string message, string caption)
        {
            string text = exception == null ? message : message + Environment.NewLine + Environment.NewLine + exception.Message;
            service.ShowMessageBox(owner, text, caption, MessageBoxButton.OK, MessageBoxImage.Error);
        }
    }
}
