using System;
using System.ComponentModel;
using System.Windows.Input;

namespace ElteNoWPF.LoginManagers
{
    /// <summary>
    /// The progress of a scenario conversion: the status lines the converter reports, and a
    /// cancel command that tells the owner to stop waiting.
    /// </summary>
    public class WaitForConversion_ViewModel : INotifyPropertyChanged
    {
        public delegate void CancelEventHandler(object sender, EventArgs e);

        public event CancelEventHandler OnCancel;
        public event PropertyChangedEventHandler PropertyChanged;

        private string statusMessages = "";

        public string StatusMessages
        {
            get { return statusMessages; }
        }

        public ICommand CancelCommand
        {
            get { return new Zalrevel.Startup.RelayCommand(p => OnCancel?.Invoke(this, EventArgs.Empty)); }
        }

        public void AppendStatusMessage(string message)
        {
            statusMessages += (statusMessages.Length > 0 ? Environment.NewLine : "") + message;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(StatusMessages)));
        }
    }
}
