using System;
using System.ComponentModel;
using System.Windows.Input;

namespace SNMPDiagWPF
{
    /// <summary>
    /// Base of every bound row and view model: raises PropertyChanged for the named property.
    /// </summary>
    public class NotifyPropertyChanged : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// Runs its action on the calling (UI) thread; AsyncCommand is the threaded counterpart.
    /// </summary>
    public class Command : ICommand
    {
        private readonly Action _action;

        public event EventHandler CanExecuteChanged { add { } remove { } }

        public Command(Action action)
        {
            _action = action;
        }

        public bool CanExecute(object parameter) => true;

        public void Execute(object parameter) => _action();
    }
}
