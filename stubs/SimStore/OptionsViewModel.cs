// Stands in for SimStore.OptionsViewModel (outside library, the SimStore user interface): the
// store's options. The store (cloud) is not reachable here: each command says so.
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

namespace SimStore
{
    public class OptionsViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        public event EventHandler RequestClose;

        public string LastSynchronization { get { return Simbox.Client.SimboxManager.GetLastSynced(); } }

        public ICommand BrowseCommand { get { return new StoreCommand("Browse"); } }
        public ICommand RegisterCommand { get { return new StoreCommand("Register"); } }
        public ICommand SynchronizeCommand { get { return new StoreCommand("Synchronize"); } }
        public ICommand ImportCommand { get { return new StoreCommand("Import"); } }

        private class StoreCommand : ICommand
        {
            private readonly string name;
            public StoreCommand(string name) { this.name = name; }
            public event EventHandler CanExecuteChanged { add { } remove { } }
            public bool CanExecute(object parameter) { return true; }
            public void Execute(object parameter)
            {
                ServiceLocator.Instance.GetService<IMessageBoxService>()?.Show(name + ": the store cannot be reached.", "SimStore", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }
    }
}
