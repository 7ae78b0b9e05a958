// The product's own dialog service call with a default result (missing from the sources), from its callers.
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
    }
}
