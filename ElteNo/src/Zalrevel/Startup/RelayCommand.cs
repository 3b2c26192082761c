/*
 * Wraps a delegate as a WPF ICommand, optionally gated by a predicate; with no predicate,
 * CanExecute returns true. CanExecuteChanged is forwarded to CommandManager.RequerySuggested, so
 * WPF re-queries CanExecute when it suggests a requery rather than on an explicit raise from this
 * class.
 */
using System.Windows.Input;
using System;

namespace Zalrevel.Startup
{
    public class RelayCommand : ICommand
    {
        private readonly Action<object> _execute;
        private readonly Predicate<object> _canExecute;

        public RelayCommand(Action<object> execute) : this(execute, null)
        {
        }

        public RelayCommand(Action<object> execute, Predicate<object> canExecute)
        {
            // A null action is rejected here, so Execute needs no null check of its own.
            if (execute == null)
            {
                throw new ArgumentNullException("execute");
            }
            _execute = execute;
            _canExecute = canExecute;
        }

        public bool CanExecute(object parameter)
        {
            return _canExecute == null || _canExecute(parameter);
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public void Execute(object parameter)
        {
            _execute(parameter);
        }
    }
}
