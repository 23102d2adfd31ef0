// Stand-in for DevExpress MVVM: DevExpress.Mvvm.IDelegateCommand, DelegateCommand and
// DelegateCommand<T> (an ICommand over an execute action and an optional can-execute check).
using System;
using System.Windows.Input;

namespace DevExpress.Mvvm
{
    public interface IDelegateCommand : ICommand
    {
        void RaiseCanExecuteChanged();
    }

    public class DelegateCommand<T> : IDelegateCommand
    {
        private readonly Action<T> _execute;
        private readonly Func<T, bool> _canExecute;
        private readonly bool _useCommandManager;
        private EventHandler _canExecuteChanged;

        /// <param name="useCommandManager">Also re-query CanExecute whenever WPF's CommandManager suggests it.</param>
        public DelegateCommand(Action<T> execute, Func<T, bool> canExecute = null, bool useCommandManager = true)
        {
            _execute = execute;
            _canExecute = canExecute;
            _useCommandManager = useCommandManager;
        }

        public event EventHandler CanExecuteChanged
        {
            add
            {
                _canExecuteChanged += value;
                if (_useCommandManager) CommandManager.RequerySuggested += value;
            }
            remove
            {
                _canExecuteChanged -= value;
                if (_useCommandManager) CommandManager.RequerySuggested -= value;
            }
        }

        public bool CanExecute(object parameter) => _canExecute == null || _canExecute(Convert(parameter));

        public void Execute(object parameter)
        {
            if (CanExecute(parameter)) _execute(Convert(parameter));
        }

        public void RaiseCanExecuteChanged() => _canExecuteChanged?.Invoke(this, EventArgs.Empty);

        private static T Convert(object parameter) => parameter is T value ? value : default(T);
    }

    public class DelegateCommand : DelegateCommand<object>
    {
        public DelegateCommand(Action execute, Func<bool> canExecute = null, bool useCommandManager = true)
            : base(_ => execute(), canExecute == null ? (Func<object, bool>)null : _ => canExecute(), useCommandManager)
        {
        }
    }
}
