/*
 * Holds the password typed for a selected network and lets the wizard continue once one is given.
 * ConnectCommand calls Next only for a non-empty Password; Start marks the step ready straight
 * away and Stop does nothing.
 */
using System.Linq.Expressions;
using System.Windows.Input;

namespace Zalrevel.Startup
{
    internal class WlanPasswordViewModel : WizardStep
    {
        private WlanSelectItem network;
        private string password;

        public WlanPasswordViewModel(WlanSelectItem network)
        {
            this.network = network;
            SkipOnBack = true;
        }

        public override void Stop(StopMethod method)
        {

        }
        
        public override void Start(System.Threading.CancellationToken token)
        {
            IsReadyForNext = true;
        }
        
        public WlanSelectItem SelectedNetwork
        {
            get { return network; }
        }

        public string Password
        {
            get { return password; }
            set
            {
                if (password == value) return;
                password = value;
                NotifyPropertyChanged(() => Password);
            }
        }

        private void Connect()
        {
            // An empty or null password leaves the step where it is without any message.
            if (string.IsNullOrEmpty(Password)) return;
            Next();
        }

        public ICommand ConnectCommand
        {
            get { return new RelayCommand(o => Connect()); }
        }

    }
}
