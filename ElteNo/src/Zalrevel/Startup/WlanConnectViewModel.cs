/*
 * Drives the wizard step that connects to a chosen wireless network and decides when to move on.
 * Start subscribes to the network list's notifications, restarts a stopwatch and calls
 * BeginConnect on the selected item. NetworkList_Notification then moves connectionState from
 * NotStarted to Started and on to Succeeded or Failed. On a completion code it either calls Next
 * or shows the failure with a Try Again caption. Stop removes the subscription, so Start and Stop
 * are meant to be called in pairs, while Details, CancelText and IsProgressVisible raise change
 * notifications for the bound view.
 */
using System;
using System.Linq.Expressions;
using System.Windows.Input;
using Zalrevel.Wlan;
using Log = ElteNoPublic.Tools.Log;

namespace Zalrevel.Startup
{
    internal class WlanConnectViewModel : WizardStep
    {
        /// <summary>
        /// Threshold for the slow-connection message; it is compared against the stopwatch in
        /// milliseconds, so 30 becomes 30000.
        /// </summary>
        private const int ConnectionLongerThanUsualSeconds = 30;
        
        private string details;
        private WlanSelectItem network;
        private WlanConnectionState connectionState = WlanConnectionState.NotStarted;
        private IWlanNetworkList networkList;
        private string password;

        public bool IsProgressVisible
        {
            get { return isProgressVisible; }
            set
            {
                if(isProgressVisible == value) return;
                isProgressVisible = value;
                NotifyPropertyChanged(() => IsProgressVisible);
            }
        }

        public string Details
        {
            get { return details; }
            set
            {
                if (details == value) return;
                details = value;
                NotifyPropertyChanged(() => Details);
            }
        }

        /// <summary>
        /// Logs the message and replaces, rather than appends to, the shown text; unlike the
        /// Details setter it raises the change notification even when the text is unchanged.
        /// </summary>
        void AddDetail(string detail)
        {
            Log.Info(detail);
            details = detail;
            NotifyPropertyChanged(() => Details);
        }

        public WlanSelectItem Network
        {
            get { return network; }
        }

        /// <summary>
        /// The setter raises no property change; only Start and the notification handler assign it.
        /// </summary>
        public WlanConnectionState ConnectionState
        {
            get { return connectionState; }
            set { connectionState = value; }
        }

        public string CancelText
        {
            get { return cancelText; }
            set
            {
                if(cancelText == value) return;
                cancelText = value;
                NotifyPropertyChanged(() => CancelText);
            }
        }

        private void Cancel()
        {
            Back();
        }

        public ICommand CancelCommand
        {
            get { return new RelayCommand(o => Cancel()); }
        }

        /// <summary>
        /// Deletes the saved system profile for this network, then steps back.
        /// </summary>
        private void Forget()
        {
            network.DeleteProfile();
            Back();
        }

        public ICommand ForgetCommand
        {
            get { return new RelayCommand(o => Forget()); }
        }

        public bool DefaultPasswordAttempt
        {
            get { return defaultPasswordAttempt; }
        }

        private bool isProgressVisible = true;
        private readonly System.Diagnostics.Stopwatch elapsed = new System.Diagnostics.Stopwatch();
        private string cancelText = ElteNo.Startup.Resources.Wlan_Cancel;
        private bool defaultPasswordAttempt;

        /// <summary>
        /// Keeps the selected item, the password to use and whether that password is the network's
        /// default; the network list comes from the item and is where Start and Stop attach the
        /// notification handler.
        /// </summary>
        public WlanConnectViewModel(WlanSelectItem network, string password, bool defaultPasswordAttempt)
        {
            SkipOnBack = true;
            this.network = network;
            this.password = password;
            networkList = network.NetworkList;
            this.defaultPasswordAttempt = defaultPasswordAttempt;
        }

        public override void Stop(StopMethod method)
        {
            networkList.Notification -= NetworkList_Notification;
            networkList.EnableNotification(false);
        }

        public override void Start(System.Threading.CancellationToken token)
        {
            ConnectionState = WlanConnectionState.NotStarted;
            CancelText = ElteNo.Startup.Resources.Cancel;
            IsProgressVisible = true;
            // Subscribes before BeginConnect so notifications raised while the connection begins
            // are not lost; Stop undoes this line and the next.
            networkList.Notification += NetworkList_Notification;
            networkList.EnableNotification(true);
            try
            {
                // Restarted on each Start so the 30-second check measures only the current
                // attempt.
                elapsed.Restart();
                IsProgressVisible = true;
                string attemptingText = DefaultPasswordAttempt ? ElteNo.Startup.Resources.Wlan_VerifyingAndConnectUsingDefaultPasswordTo1 : ElteNo.Startup.Resources.Wlan_VerifyingAndConnectingTo1;
                AddDetail(string.Format(attemptingText, network.Name));
                // BeginConnect returns once the request is issued; the outcome arrives later
                // through NetworkList_Notification.
                network.BeginConnect(password);
                IsReadyForNext = true;
            }
            catch (Exception e)
            {
                // Any exception while starting is handled like a failed attempt: progress hidden,
                // caption switched to Try Again and the profile deleted.
                Log.Info(e, "Failed to connect to wireless network probably due to short or wrong password");
                IsProgressVisible = false;
                CancelText = ElteNo.Startup.Resources.Wlan_TryAgain;
                AddDetail(ElteNo.Startup.Resources.Wlan_UnableToConnectToNetwork + ": " + network.Name);
                network.DeleteProfile();
            }
        }

        /// <summary>
        /// Maps notification codes onto connectionState using forward moves only: NotStarted to
        /// Started, then Started to Succeeded or Failed. Codes that arrive in another state, such
        /// as a disconnect before the attempt started, leave the state unchanged.
        /// </summary>
        private void NetworkList_Notification(WlanNotificationEnum code, object data)
        {
            // Checked on every notification, so once 30 seconds have passed the slow-connection
            // text is posted again on each later one.
            if(elapsed.ElapsedMilliseconds > ConnectionLongerThanUsualSeconds * 1000)
            {
                AddDetail(ElteNo.Startup.Resources.Wlan_ConnectionIsTakingLongerThanUsual);
            }

            var notifyData = (NeoSmart.Wlan.Wlan.WlanNotificationData) data;

            switch (code)
            {
                case WlanNotificationEnum.Acm_ConnectionStart:
                case WlanNotificationEnum.Msm_Associating:
                    if(ConnectionState == WlanConnectionState.NotStarted) ConnectionState = WlanConnectionState.Started;
                    break;

                case WlanNotificationEnum.Msm_PeerJoin:
                case WlanNotificationEnum.Msm_Connected:
                    if(ConnectionState == WlanConnectionState.Started) ConnectionState = WlanConnectionState.Succeeded;
                    break;

                case WlanNotificationEnum.Acm_ConnectionAttemptFail:
                case WlanNotificationEnum.Acm_Disconnected:
                case WlanNotificationEnum.Acm_Disconnecting:
                    if(ConnectionState == WlanConnectionState.Started) ConnectionState = WlanConnectionState.Failed;
                    break;

                // The completion codes are where the step acts on the recorded state.
                case WlanNotificationEnum.Acm_ConnectionComplete:
                case WlanNotificationEnum.Acm_AdhocNetworkStateChange:
                    // An ad hoc state change while Started is taken as success before the checks
                    // below.
                    if(code == WlanNotificationEnum.Acm_AdhocNetworkStateChange && ConnectionState == WlanConnectionState.Started) ConnectionState = WlanConnectionState.Succeeded;

                    if(ConnectionState == WlanConnectionState.Succeeded)
                    {
                        elapsed.Stop();
                        Next();
                    }
                    else if(ConnectionState == WlanConnectionState.Failed)
                    {
                        // Failure keeps the user on this step with a Try Again caption and deletes
                        // the profile; a default-password attempt still calls Next.
                        elapsed.Stop();
                        IsProgressVisible = false;
                        CancelText = ElteNo.Startup.Resources.Wlan_TryAgain;
                        AddDetail(ElteNo.Startup.Resources.Wlan_UnableToConnectToNetwork + ": " + network.Name);
                        network.DeleteProfile();
                        if (DefaultPasswordAttempt)
                            Next();
                    }
                    else
                    {
                        // Reached when completion arrives in NotStarted or Started, for example
                        // Acm_ConnectionComplete with no earlier Connected code; the step then
                        // proceeds as if connected.
                        Log.Info("Acm_ConnectionComplete but neither failed nor succeeded, assuming succeeded...");
                        elapsed.Stop();
                        Next();
                    }
                    break;
            }

            // Logs every code with the state after handling it, including codes the switch
            // ignores.
            Log.Info("Wlan notification: " + code + " --> " + ConnectionState);
        }
    }
}
