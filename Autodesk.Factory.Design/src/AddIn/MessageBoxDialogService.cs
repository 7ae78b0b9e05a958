using System.Windows;

using Autodesk.Factory.Core.Main;

namespace Autodesk.Factory.Design.AddIn
{
    /// <summary>
    /// The add-in's dialog service: the product's questions and warnings in message boxes, the user's
    /// answer given back. The callers pass themselves as owner, not a window, so the box has none.
    /// </summary>
    public class MessageBoxDialogService : IDialogService
    {
        public MessageBoxResult ShowMessageBox(object owner, string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon)
        {
            return MessageBox.Show(messageBoxText, caption, button, icon);
        }
    }
}
