/*
 * Wizard step that shows a message, details and an optional image, and can offer a list of
 * addresses to pick from. The constructor splits a semicolon-separated string into IPList. Picking
 * an entry and running the Connect command builds a manual Debriefing from it and moves on, so the
 * next step can read Debriefing.
 */
using ElteNoPublic.Startup;
using Zalrevel.Startup;
using Lleap.Ui.Base.Tools;
using System;
using System.Linq;
using System.Threading;
using System.Windows.Input;
using LleapEventHubHandlerService = Lleap.EventHub.Handler.Services.LleapEventHubHandler.LleapEventHubHandlerService;
using Log = ElteNoPublic.Tools.Log;

namespace Zalrevel.Startup
{
    class NetworkMessageViewModel : WizardStep
    {
        private string message;
        public string Message
        {
            get
            {
                return message;
            }
        }

        private string details;
        public string Details
        {
            get
            {
                return details;
            }
        }

        private string image;
        public string Image
        {
            get
            {
                return image;
            }
        }

        /// <summary>
        /// Starts as an empty string rather than null, so Connect without a selection builds a
        /// debriefing with an empty name and hostname.
        /// </summary>
        private string selectedItem = String.Empty;


        public string SelectedItem
        {
            get { return selectedItem; }
            set
            {
                if (selectedItem != value)
                {
                    selectedItem = value;
                    NotifyPropertyChanged(() => SelectedItem);
                }
            }
        }

        private string [] ipList = new string[0];
        public string[] IPList
        {
            get { return ipList; }
        }

        public bool HasIPList
        {
            get { return IPList.Count() > 0; }
        }

        public NetworkMessageViewModel(
            LleapEventHubHandlerService lleapEventHubHandlerService,
            string message,
            string details,
            string image = "",
            string ips = "")
            : base(lleapEventHubHandlerService)
        {
            SkipOnBack = true;
            this.message = message;
            this.details = details;
            this.image = image;
            // Null or empty ips keeps the empty array, so HasIPList is false. "a;b" gives two
            // entries, and empty parts between separators stay as empty strings.
            if (!string.IsNullOrEmpty(ips))
            {
                ipList = ips.Split(';');
                NotifyPropertyChanged(() => IPList);
                NotifyPropertyChanged(() => HasIPList);
            }
        }

        public override void Start(CancellationToken token)
        {
            Log.Info("Message to user: {0} - {1}", message, details);
            IsReadyForNext = true;
        }

        public ICommand ConnectCommand
        {
            get
            {
                return
                    new RelayCommand(o =>
                    {
                        Connect();
                    });
            }
        }

        public Debriefing Debriefing { get; set; }

        private void Connect()
        {
            // Address is left empty because ConnectDebriefingViewModel rebuilds it from Hostname
            // when it starts. IsManual makes a successful connection save the entry to the recent
            // list.
            Debriefing = new Debriefing()
            {
                IsEnabled = true,
                CanConnect = true,
                Name = selectedItem,
                Hostname = selectedItem,
                Address = "",
                IsManual = true,
            };

            Next();
        }
    }
}
