// The product's own command (missing from the sources): runs an action, optionally guarded.
using System;
using System.Windows.Input;

namespace Autodesk.Factory.Utils.Wpf.MvvmFoundation
{
    public class RelayCommand : ICommand
    {
        private readonly Action m_execute;
        private readonly Func<bool> m_canExecute;

        public RelayCommand(Action execute, Func<bool> canExecute = null)
        {
            // A null action fails at construction, so Execute can call it without a check.
            m_execute = execute ?? throw new ArgumentNullException(nameof(execute));
            m_canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged;
        /// <summary>
        /// Without a guard the command can always run.
        /// </summary>
        public bool CanExecute(object parameter) => m_canExecute == null || m_canExecute();
        /// <summary>
        /// The command parameter is ignored.
        /// </summary>
        public void Execute(object parameter) => m_execute();
        /// <summary>
        /// Nothing raises this on its own, so call it after the guard's inputs change; bound
        /// controls then ask CanExecute again.
        /// </summary>
        public void RaiseCanExecuteChanged() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);
    }
}
