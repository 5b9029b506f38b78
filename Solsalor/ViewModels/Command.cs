/*
 * ICommand implementation that hands Execute and CanExecute to the two delegates given to its
 * constructor.
 */
using System;
using System.Windows.Input;

namespace Solsalor.ViewModels
{
    public class Command : ICommand
    {
        public delegate void ICommandOnExecute(object parameter);
        public delegate bool ICommandOnCanExecute(object parameter);

        private ICommandOnExecute _execute;
        private ICommandOnCanExecute _canExecute;

        /// <summary>
        /// Both delegates must be non-null, because Execute and CanExecute invoke them without a
        /// check.
        /// </summary>
        public Command(ICommandOnExecute onExecuteMethod, ICommandOnCanExecute onCanExecuteMethod)
        {
            _execute = onExecuteMethod;
            _canExecute = onCanExecuteMethod;
        }

        /// <summary>
        /// Handlers go to CommandManager.RequerySuggested, so WPF re-queries CanExecute on its own
        /// triggers and this class never raises the event.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return this._canExecute.Invoke(parameter);
        }

        public void Execute(object parameter)
        {
            this._execute.Invoke(parameter);
        }
    }
}
