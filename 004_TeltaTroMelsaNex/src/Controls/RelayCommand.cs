/*
 * Wraps a delegate, plus an optional predicate, as a WPF ICommand whose enabled state WPF
 * re-checks whenever the command manager suggests a requery.
 */
using System;
using System.Diagnostics;
using System.Windows.Input;

namespace TeltaTro.MelsaNex.Controls
{
    public class RelayCommand : ICommand
    {
        private readonly Action<object> _execute;
        private readonly Predicate<object> _canExecute;

        public RelayCommand(Action<object> execute) : this(execute, null) { }

        public RelayCommand(Action<object> execute, Predicate<object> canExecute)
        {
            if (execute == null)
                throw new ArgumentNullException(@"execute", @"RelayCommand ctor");
            _execute = execute;
            _canExecute = canExecute;
        }

        [DebuggerStepThrough]
        public bool CanExecute(object parameter)
        {
            // With no predicate, the command is always enabled.
            return (_canExecute == null || _canExecute(parameter));
        }

        public event EventHandler CanExecuteChanged
        {
            // Handlers are forwarded to CommandManager.RequerySuggested rather than stored here,
            // so CanExecute is re-evaluated on WPF's general requery events, not on a change
            // raised by this class.
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public void Execute(object parameter)
        {
            _execute(parameter);
        }
    }
}
