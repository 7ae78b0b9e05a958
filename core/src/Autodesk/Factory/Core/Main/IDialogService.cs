// The product's own dialog service contract (missing from the sources), from its callers.
using System.Windows;

namespace Autodesk.Factory.Core.Main
{
    public interface IDialogService
    {
        MessageBoxResult ShowMessageBox(object owner, string message, string caption, MessageBoxButton buttons, MessageBoxImage image);
    }
}
