using System.Windows;

namespace Autodesk.Factory.Core.Main
{
    public static class DialogServiceExtensions
    {
        /// <summary>The message box with a default result: the service's own answer is given back.</summary>
        public static MessageBoxResult ShowMessageBox(this IDialogService service, object owner, string messageBoxText, string caption,
            MessageBoxButton button, MessageBoxImage icon, MessageBoxResult defaultResult) =>
            service.ShowMessageBox(owner, messageBoxText, caption, button, icon);
    }
}
