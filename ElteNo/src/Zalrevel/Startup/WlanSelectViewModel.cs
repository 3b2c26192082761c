/*
 * Drives the startup wizard step where the user picks a wireless network. Start checks that the
 * wireless service is available, subscribes to notifications and starts a dispatcher timer; its
 * first tick comes almost at once and later ticks come every four seconds. Each tick rebuilds
 * Networks and records the status flags that NetworkStatusText and IsShowAllNetworksVisible read.
 * Clicking a row stores it and moves the wizard on, and Stop halts the timer and notifications.
 * NeedConfigurationChange then decides, for a chosen row, whether the adapter's addressing should
 * switch.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.ObjectModel;
using System.Threading;
using Zalrevel.Wlan;
using ElteNo;
using ElteNo.Startup;
using NetDataLib;
using System.Windows.Threading;
using Log = ElteNoPublic.Tools.Log;

namespace Zalrevel.Startup
{
    class WlanSelectViewModel : WizardStep
    {
        private const int UpdateListIntervalSeconds=4;

        IWlanNetworkList networkList;
        StartupHint wlanHint;
        /// <summary>
        /// Starts with all three flags set so no warning text shows before the first scan; each
        /// list update overwrites the whole value.
        /// </summary>
        WlanNetworkStatusFlags networkStatusFlags = 
            WlanNetworkStatusFlags.HasAdapter | 
            WlanNetworkStatusFlags.HasAnyNetwork | 
            WlanNetworkStatusFlags.HasZalrevelNetwork;

        ObservableCollection<WlanSelectItem> networks = new ObservableCollection<WlanSelectItem>();

        WlanSelectItem selectedNetwork;
        DispatcherTimer updateTimer;
        bool isUpdating = false;
        bool isShowAllNetworks;

        public WlanSelectViewModel()
        {
            networkList = WlanFactory.CreateWlanNetworkList();
            wlanHint = new StartupHint("StartUpWlanHint");
        }

        public bool IsShowAllNetworksVisible
        {
            // The show-all option is shown only when the service is up and the last scan found an
            // adapter.
            get { return networkList.Availability == WlanAvailability.Available && networkStatusFlags.HasFlag(WlanNetworkStatusFlags.HasAdapter); }
        }

        public string NetworkStatusText
        {
            get
            {
                // Checks run in priority order: service state, then missing adapter, then no
                // networks at all; the missing-Zalrevel-network text is skipped while all networks
                // are shown.
                if (networkList.Availability == WlanAvailability.ServiceNotStarted)
                    return ElteNo.Startup.Resources.Wlan_WlanAvailability_ServiceNotStarted;
                else if (networkList.Availability == WlanAvailability.PoweredDown)
                    return ElteNo.Startup.Resources.Wlan_WlanAvailability_PoweredDown;
                else if (networkList.Availability == WlanAvailability.GeneralError)
                    return ElteNo.Startup.Resources.Wlan_WlanAvailability_GeneralError;
                else if (!networkStatusFlags.HasFlag(WlanNetworkStatusFlags.HasAdapter))
                    return ElteNo.Startup.Resources.Wlan_NoAdapterFound;
                else if (!networkStatusFlags.HasFlag(WlanNetworkStatusFlags.HasAnyNetwork))
                    return ElteNo.Startup.Resources.Wlan_NoNetworksFound;
                else if (IsShowAllNetworks)
                    return null;
                else if (!networkStatusFlags.HasFlag(WlanNetworkStatusFlags.HasZalrevelNetwork))
                    return ElteNo.Startup.Resources.Wlan_NoZalrevelNetworksFound;
                else
                    return null;
            }
        }

        public StartupHint WlanHint
        {
            get { return wlanHint; }
        }

        public ObservableCollection<WlanSelectItem> Networks
        {
            get { return networks; }
        }

        public WlanSelectItem SelectedNetwork
        {
            get { return selectedNetwork; }
            set
            {
                if (selectedNetwork == value)
                    return;

                selectedNetwork = value;
                // Any change of selection, including to null, marks the step ready; setting the
                // same value returns early and leaves readiness as it was.
                IsReadyForNext = true;

                NotifyPropertyChanged(() => SelectedNetwork);
            }
        }



        void SelectNetworkEvent(WlanSelectItem network)
        {
            // Assigns the field directly, so no SelectedNetwork change is raised before the wizard
            // advances.
            selectedNetwork = network;

            Next();
        }

        public override void Stop(StopMethod method)
        {
            // The timer exists only after a Start that found the service available, which is also
            // when the notification handler was attached.
            if (updateTimer != null)
            {
                updateTimer.Stop();
                networkList.EnableNotification(false);
                networkList.Notification -= Notification;
            }
        }

        public override void Start(CancellationToken cancellationToken)
        {
            Log.IsError = false;

            // Without the service no list is built; the status text and show-all option are
            // refreshed and the step still allows moving on.
            if (networkList.Availability != WlanAvailability.Available)
            {
                NotifyPropertyChanged(() => NetworkStatusText);
                NotifyPropertyChanged(() => IsShowAllNetworksVisible);
                IsReadyForNext = true;
                return;
            }

            networkList.Notification += Notification;
            networkList.EnableNotification(true);

            // The timer is created once and reused across Start calls; the interval is reset to 10
            // ms so the list appears almost at once after each Start.
            if (updateTimer == null)
                updateTimer = new DispatcherTimer(TimeSpan.FromMilliseconds(10), DispatcherPriority.ApplicationIdle, UpdateList, StartupLib.StartupWindowDispatcher);
            updateTimer.Interval = TimeSpan.FromMilliseconds(10);
            updateTimer.Start();

            IsReadyForNext = true;
        }

        void UpdateList(object sender, EventArgs args)
        {
            // Returns when no timer exists yet, as happens when IsShowAllNetworks queues a rebuild
            // before any Start that found the service available.
            if (updateTimer == null)
                return;

            // Only the first tick after Start is short: 0.01 s is below 4, so the interval becomes
            // 4 s for all later ticks.
            if (updateTimer.Interval.TotalSeconds < UpdateListIntervalSeconds)
            {
                updateTimer.Interval = TimeSpan.FromSeconds(UpdateListIntervalSeconds);
            }

            // Skips a run that starts while a rebuild is still in progress.
            if (isUpdating)
                return;
            lock (networks)
            {
                isUpdating = true;
            
                // The collection is cleared and refilled on every run, so rows are new objects
                // each time.
                networks.Clear();
                // The out argument replaces networkStatusFlags, which the status text and show-all
                // option read through the notifications below.
                foreach (var n in networkList.GetAvailableNetworks(out networkStatusFlags))
                {
                    // Networks of type Other are hidden unless all networks are shown or the
                    // machine is connected to that network.
                    if ((IsShowAllNetworks || n.IsConnected || n.NetworkType != WlanNetworkType.Other))
                        networks.Add(new WlanSelectItem(networkList, n, SelectNetworkEvent));
                }

                NotifyPropertyChanged(() => NetworkStatusText);
                NotifyPropertyChanged(() => IsShowAllNetworksVisible);


                isUpdating = false;
            }
        }

        void Notification(WlanNotificationEnum code, object data)
        {
            // Only logs; the cast requires the payload to be that library's notification data, and
            // any other type throws InvalidCastException.
            var notifyData = (NeoSmart.Wlan.Wlan.WlanNotificationData)data;
            Log.Info("WirelessNotification:  {0}  {1}", code, notifyData.interfaceGuid);
        }

        public bool IsPatientMonitor { get { return Tools.IsPatientMonitor; } }

        public bool IsShowAllNetworks
        {
            get { return isShowAllNetworks; }
            set
            {
                if (isShowAllNetworks == value)
                    return;

                isShowAllNetworks = value;
                NotifyPropertyChanged(() => IsShowAllNetworks);

                // Rebuilds the list at idle priority right away instead of waiting up to four
                // seconds for the next tick; sender and args reach UpdateList as null.
                StartupLib.StartupWindowDispatcher.BeginInvoke(new EventHandler(UpdateList), DispatcherPriority.ApplicationIdle, null, null);
            }
        }

        /// <summary>
        /// Returns the kind of addressing change the chosen network needs; suggestedAddress stays
        /// IPAddress.Any unless ToSimLink is returned.
        /// </summary>
        internal static WlanChangeConfigurationEnum NeedConfigurationChange(WlanSelectItem wlan, out System.Net.IPAddress suggestedAddress)
        {
            suggestedAddress = System.Net.IPAddress.Any;

            WlanNetworkType type = wlan.Network.NetworkType;

            Log.Info("NeedConfigurationChange name: {0}, type: {1}", wlan.Name, type);

            var i = wlan.Network.NetworkInterface;
            if (i == null)
                throw new ApplicationException("NetworkInterface was null for WlanSelectItem");


            Log.Info("NetworkInterface name: '{0}', type: {1}, status: {2}", i.Name, i.NetworkInterfaceType, i.OperationalStatus);

            // Interfaces without IPv4 support, or that are not 802.11, are left unchanged.
            if (!i.Supports(System.Net.NetworkInformation.NetworkInterfaceComponent.IPv4))
            {
                Log.Info("Network interface does not support IPv4, so no change");
                return WlanChangeConfigurationEnum.NoChange;
            }

            if (i.NetworkInterfaceType != System.Net.NetworkInformation.NetworkInterfaceType.Wireless80211)
            {
                Log.Info("Network interface is not Wireless80211, so no change");
                return WlanChangeConfigurationEnum.NoChange;
            }

            var p = i.GetIPProperties();
            if (p == null)
                throw new ApplicationException("Unable to get IP properties");

            bool match = false;

            // Stops at the first unicast address that NetworkTools treats as link-box compatible.
            foreach (var a in p.UnicastAddresses)
            {
                Log.Info("Address {0}   {1}", a.Address, a.Address.AddressFamily);

                if (NetworkTools.IsLinkBoxCompatible(a.Address))
                {
                    match = true;
                    break;
                }
            }
            Log.Info("Network interface has an link box address: {0}", match);

            // Outcomes: a compatible address with a non-Other network gives ToExternal; no
            // compatible address with an Other network gives ToSimLink plus an address suggested
            // from the link-box network and mask; the other two combinations give NoChange.
            if (match && type != WlanNetworkType.Other)
                return WlanChangeConfigurationEnum.ToExternal;
            if (!match && type == WlanNetworkType.Other)
            {
                suggestedAddress = NetworkTools.SuggestAddress(NetworkTools.LinkBoxIPv4Network,NetworkTools.LinkBoxIPv4Mask);
                    return WlanChangeConfigurationEnum.ToSimLink;
            }

            return WlanChangeConfigurationEnum.NoChange;
        }
    }
}
