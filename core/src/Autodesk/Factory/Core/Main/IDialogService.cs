using System.Windows;

namespace Autodesk.Factory.Core.Main
{
    /// <summary>Shows the product's messages to the user.</summary>
    public interface IDialogService
    {
        MessageBoxResult ShowMessageBox(object owner, string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon);
    }
}
