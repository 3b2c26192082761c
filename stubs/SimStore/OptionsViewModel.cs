// Stands in for SimStore's options (outside library; SimStore is a cloud store). There is no
// store here: registering, synchronizing, importing and browsing each tell the user that the
// SimStore service is not available, and nothing was ever synchronized.
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

namespace SimStore
{
    public class OptionsViewModel : INotifyPropertyChanged
    {
        public OptionsViewModel()
        {
            RegisterCommand = new Command(NotAvailable);
            SynchronizeCommand = new Command(NotAvailable);
            ImportCommand = new Command(NotAvailable);
            BrowseCommand = new Command(NotAvailable);
            CloseCommand = new Command(() => RequestClose?.Invoke(this, EventArgs.Empty));
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public event EventHandler RequestClose;

        public string LastSynchronization => "Never";

        public ICommand RegisterCommand { get; }
        public ICommand SynchronizeCommand { get; }
        public ICommand ImportCommand { get; }
        public ICommand BrowseCommand { get; }
        public ICommand CloseCommand { get; }

        private static void NotAvailable()
        {
            ServiceLocator.Instance.GetService<IMessageBoxService>().Show("The SimStore service is not available.", "SimStore", MessageBoxButton.OK, MessageBoxImage.Information);
        }

        private class Command : ICommand
        {
            private readonly Action action;

            public Command(Action action)
            {
                this.action = action;
            }

            public event EventHandler CanExecuteChanged { add { } remove { } }

            public bool CanExecute(object parameter) => true;

            public void Execute(object parameter) => action();
        }
    }
}
