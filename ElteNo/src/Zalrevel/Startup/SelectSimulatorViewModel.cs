/*
 * A wizard step where the user picks a simulator to connect to, while it also shows the status of
 * the wired, wireless and hosted networks. Start subscribes to the discovery's change event and
 * starts a 3-second network status timer, and Stop undoes both. Each discovery change is handed to
 * the UI thread, one pending refresh at a time, where the discovered simulators are split into
 * three observable lists that are kept sorted. A selection, made by the user or by automatic
 * reconnection to the simulator given to SetAttemptConnectSimulator, goes through
 * RawSelectSimulatorEvent. That method sets the start action, invokes SimulatorSelectedEvent and
 * advances the wizard with Next.
 */
using ElteNo.Properties;
using ObsaVex;
using Zalrevel.ManikinCapabilitiesLib.Enumerations;
using NetClientLib;
using SapsCommonResources;
using System;
using ElteNoPublic.Startup;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using UnifiedTools;
using Log = ElteNoPublic.Tools.Log;

namespace Zalrevel.Startup
{
    /// <summary>
    /// Wizard step view model; the event hub service it takes is only passed on to the WizardStep
    /// base.
    /// </summary>
    internal class SelectSimulatorViewModel : WizardStep
    {
        /// <summary>
        /// Created once in the constructor and kept for the object's life; Start and Stop only
        /// subscribe or unsubscribe to it and start or stop it.
        /// </summary>
        readonly SimulatorDiscovery simulatorDiscovery;

        /// <summary>
        /// The two Has flags have no setters of their own and are computed from this value, so this
        /// setter must raise their change notifications too.
        /// </summary>
        public WlanSelectItem SelectedWifiNetwork
        {
            get => _selectedWifiNetwork;
            set
            {
                _selectedWifiNetwork = value;
                NotifyPropertyChanged(() => SelectedWifiNetwork);
                NotifyPropertyChanged(() => HasSelectedWifiNetwork);
                NotifyPropertyChanged(() => HasNotSelectedWifiNetwork);
            }
        }

        public string LANStatus
        {
            get => _LANStatus;
            set
            {
                _LANStatus = value;
                NotifyPropertyChanged(() => LANStatus);
            }
        }

        public string WiFiStatus
        {
            get => _WiFiStatus;
            set
            {
                _WiFiStatus = value;
                NotifyPropertyChanged(() => WiFiStatus);
            }
        }

        public string HostedNetworkStatus
        {
            get => _HostedNetworkStatus;
            set
            {
                _HostedNetworkStatus = value;
                NotifyPropertyChanged(() => HostedNetworkStatus);
            }
        }

        /// <summary>
        /// Exact opposites of each other; both change only through the SelectedWifiNetwork setter.
        /// </summary>
        public bool HasSelectedWifiNetwork => SelectedWifiNetwork != null;
        public bool HasNotSelectedWifiNetwork => SelectedWifiNetwork == null;

        public Wlan.WlanNetworkStatusFlags NetworkStatusFlags
        {
            get => _wifiNetworkStatus;
            set
            {
                _wifiNetworkStatus = value;
                NotifyPropertyChanged(() => NetworkStatusFlags);
            }
        }

        /// <summary>
        /// These start as "not available" texts; Start calls the tick at once, which replaces them
        /// before the first timer interval passes.
        /// </summary>
        private string _LANStatus = Resources.LAN_NotAvailable;
        private string _WiFiStatus = Resources.WiFi_NotAvailable;
        private string _HostedNetworkStatus = Resources.HostedNetwork_NotAvailable;
        private WlanSelectItem _selectedWifiNetwork;
        private Wlan.WlanNetworkStatusFlags _wifiNetworkStatus;

        /// <summary>
        /// Created in Start and stopped, disposed and nulled in Stop; its Elapsed handler runs on a
        /// thread pool thread, not on the UI thread.
        /// </summary>
        private System.Timers.Timer _wifiNetworkTick;
        private bool _hasNoPatientSimulator;

        public bool HasNoPatientSimulator
        {
            get => _hasNoPatientSimulator;
            set
            {
                _hasNoPatientSimulator = value;
                NotifyPropertyChanged(() => HasNoPatientSimulator);
            }
        }

        /// <summary>
        /// Starts true so a searching state shows before the first discovery result; it is cleared
        /// on the first change to Simulators, or by Start when the list is already filled.
        /// </summary>
        private bool _isSearching = true;
        public bool IsSearching
        {
            get => _isSearching;
            set
            {
                _isSearching = value;
                NotifyPropertyChanged(() => IsSearching);
            }
        }
        public SimulatorDiscovery SimulatorDiscovery => simulatorDiscovery;

        readonly Wlan.IWlanNetworkList networkList;

        /// <summary>
        /// Passes a null event hub service to the main constructor.
        /// </summary>
        public SelectSimulatorViewModel()
            : this(null)
        {
        }

        /// <summary>
        /// On a patient monitor, starting a virtual manikin is turned off in discovery and a long
        /// title is built; the CollectionChanged subscription is made once here and never removed.
        /// </summary>
        public SelectSimulatorViewModel(Lleap.EventHub.Handler.Services.LleapEventHubHandler.LleapEventHubHandlerService lleapEventHubHandlerService)
            : base(lleapEventHubHandlerService)
        {
            networkList = Wlan.WlanFactory.CreateWlanNetworkList();
            HasHeader = false;

            simulatorDiscovery = new SimulatorDiscovery();
            if (Tools.IsPatientMonitor)
            {
                simulatorDiscovery.AllowStartingVirtualManikin = false;
            }

            Title = Resources.Title_SelectSimulator;
            if (Tools.IsPatientMonitor)
            {
                // Replace removes every occurrence of "Zalrevel " in the file description, not
                // only a leading one, before the text is put into the title format.
                this.Title = String.Format(Resources.Title_SelectSimulator_Long_Format, SapsCommonResources.AssemblyInfo.GetAssemblyInfo(AssemblyInfoEnum.FileDescription).Replace("Zalrevel ", ""));
            }
            simulators.CollectionChanged += Simulators_CollectionChanged;
            showAppTitle = true;
        }

        /// <summary>
        /// Only the patient list drives these flags, so when the only simulators found are virtual
        /// or neonatal, HasNoPatientSimulator is still true.
        /// </summary>
        private void Simulators_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            IsSearching = false;
            HasNoPatientSimulator = Simulators.Count == 0;
        }

        /// <summary>
        /// On each refresh, SimulatorsChangedUI puts every discovered simulator in exactly one of
        /// these lists.
        /// </summary>
        readonly ObservableCollection<Simulator> simulators = new ObservableCollection<Simulator>();
        readonly ObservableCollection<Simulator> virtualSimulators = new ObservableCollection<Simulator>();
        readonly ObservableCollection<Simulator> otherSimulators = new ObservableCollection<Simulator>();
        public ObservableCollection<Simulator> Simulators => simulators;
        public ObservableCollection<Simulator> VirtualSimulators => virtualSimulators;
        public ObservableCollection<Simulator> OtherSimulators => otherSimulators;

        Simulator selectedSimulator;
        /// <summary>
        /// A value that compares equal with == returns early without any notification; any other
        /// value, null included, sets IsReadyForNext to true.
        /// </summary>
        public Simulator SelectedSimulator
        {
            get => selectedSimulator;
            set
            {
                if (selectedSimulator == value)
                {
                    return;
                }

                selectedSimulator = value;

                IsReadyForNext = true;
                // Hack to update bound properties on Next label
                this.NotifyPropertyChanged(() => SelectedSimulator);
            }
        }

        /// <summary>
        /// Set by RawSelectSimulatorEvent, either to a forced value or to the action that discovery
        /// returns for the chosen simulator.
        /// </summary>
        SimulatorDiscovery.StartActionEnum startAction;
        public SimulatorDiscovery.StartActionEnum StartAction { get => startAction; set => startAction = value; }

        /// <summary>Set to go on at once with the simulator the last start used.</summary>
        public bool DoExpressStart { get; set; }

        /// <summary>The simulator is among those the discovery finds running now.</summary>
        public bool IsSimulatorRunning(Simulator simulator)
        {
            // Matching uses Equals, so a simulator that discovery knows but that has no IP yet
            // counts as not running.
            return simulatorDiscovery.Simulators.Any(s => s.Equals(simulator) && !string.IsNullOrEmpty(s.IP));
        }

        /// <summary>Told of the simulator the user went on with.</summary>
        public Action<Simulator> SimulatorSelectedEvent { get; set; }

        /// <summary>
        /// A simulator was selected in the UI and the user wished to continue.
        /// </summary>
        /// <param name="simulator">Selected simulator</param>
        void SelectSimulatorEvent(Simulator simulator)
        {
            // Save recent simulator items when user is allowed to select simulators
            //    in the UI, and clicks "Connect" to a selected simulator.
            Tools.SaveRecent(Tools.RecentType.SelectedSimulators, simulator.Name);
            RawSelectSimulatorEvent(simulator, null);
        }

        /// <summary>
        /// A non-null forceAction overrides the action that discovery would pick; automatic
        /// reconnection passes AlreadyStarted, and user selection passes null.
        /// </summary>
        void RawSelectSimulatorEvent(Simulator simulator, SimulatorDiscovery.StartActionEnum? forceAction)
        {
            Log.Info("Discovered simulators: ");
            foreach (Simulator s in Simulators)
            {
                Log.Info(" --> " + s);
            }

            Log.Info("Selected simulator: ");
            Log.Info(" --> " + simulator);

            // Writes the field directly, so no property change is raised and IsReadyForNext is
            // left untouched.
            selectedSimulator = simulator;

            // Must come after selectedSimulator is set, because it reads IsVirtual from that
            // field.
            SessionManager.get().ConnectingToVirtualManikin(selectedSimulator.IsVirtual);
            if (forceAction.HasValue)
            {
                startAction = forceAction.Value;
            }
            else
            {
                startAction = simulatorDiscovery.GetStartAction(simulator);
            }

            // Cleared here because AdvancedOptions sets it before calling Next; this keeps a
            // normal selection from reading as an advanced options path.
            IsAdvancedOptions = false;

            // Listeners are told before Next runs, so the selection is known before the wizard
            // moves on.
            SimulatorSelectedEvent?.Invoke(selectedSimulator);
            Next();
        }

        /// <summary>
        /// Ends the wireless restore that Start began. The timer is nulled so that a second Stop
        /// skips it, and the discovery handler is removed before discovery stops.
        /// </summary>
        public override void Stop(StopMethod method)
        {
            WlanManager.EndRestoreWirelessConnection();
            if (_wifiNetworkTick != null)
            {
                _wifiNetworkTick.Stop();
                _wifiNetworkTick.Dispose();
                _wifiNetworkTick = null;
            }
            simulatorDiscovery.SimulatorsChanged -= SimulatorsChanged;
            simulatorDiscovery.Stop();
        }

        /// <summary>
        /// The handler is removed before it is added, so repeated Starts leave a single
        /// subscription. skipUpdate is reset so that the first change notice after a restart queues
        /// a refresh.
        /// </summary>
        public override void Start(CancellationToken cancellationToken)
        {
            WlanManager.BeginRestoreWirelessConnection();
            IsAdvancedOptions = false;
            NetClientManager.sGet().stopClient();

            skipUpdate = false;
            Log.IsError = false;
            simulatorDiscovery.SimulatorsChanged -= SimulatorsChanged;
            simulatorDiscovery.SimulatorsChanged += SimulatorsChanged;
            simulatorDiscovery.Start();

            // The tick runs every 3000 ms; the direct call below uses a null sender so the
            // statuses show at once, and HasNoPatientSimulator is set at the end of this method
            // instead.
            _wifiNetworkTick = new System.Timers.Timer(3000);
            _wifiNetworkTick.Elapsed += OnWifiNetworkTick;
            _wifiNetworkTick.Start();
            OnWifiNetworkTick(null, null);

            IsSearching = Simulators.Count == 0;
            HasNoPatientSimulator = Simulators.Count == 0;
        }

        public bool IsAdvancedOptions { get; set; }
        /// <summary>
        /// The flag is set before Next so it is already true when the wizard moves on;
        /// RawSelectSimulatorEvent clears it again.
        /// </summary>
        void AdvancedOptions()
        {
            IsAdvancedOptions = true;
            Next();
        }
        /// <summary>
        /// Each read of these properties makes a new RelayCommand.
        /// </summary>
        public ICommand AdvancedOptionsCommand => new RelayCommand(o => AdvancedOptions());
        public ICommand WlanSelectCommand => new RelayCommand(o => WlanSelect());
        public ICommand HostedNetworkSelectCommand => new RelayCommand(o => HostedNetworkSelect());

        /// <summary>The WifiNetworkSelector program; null, and the user told, when it is not installed.</summary>
        public static string GetWifiNetworkSelectorPath()
        {
            // The expected path is InstallPath\WifiNetworkSelector\WifiNetworkSelector.exe; the
            // same message is shown whether the product is not installed or the file is missing.
            InstallationProductInfo wifiNetworkManager = InstallationManager.Instance.GetInstallation(InstallationManager.InstallationEnum.WifiNetworkManager);
            string executable = wifiNetworkManager.Installed ? Path.Combine(Path.Combine(wifiNetworkManager.InstallPath, "WifiNetworkSelector"), "WifiNetworkSelector.exe") : null;
            if (executable == null || !File.Exists(executable))
            {
                MessageBox.Show(String.Format(Resources.Format_FeatureInstallationNotFound, wifiNetworkManager.ProductName));
                return null;
            }
            return executable;
        }

        /// <summary>
        /// Makes the same installation and file checks as GetWifiNetworkSelectorPath, then starts
        /// the selector with /hostednetworkgui and does not wait for it.
        /// </summary>
        void HostedNetworkSelect()
        {
            InstallationProductInfo wifiNetworkManager = InstallationManager.Instance.GetInstallation(InstallationManager.InstallationEnum.WifiNetworkManager);
            if (!wifiNetworkManager.Installed)
            {
                MessageBox.Show(String.Format(Resources.Format_FeatureInstallationNotFound, wifiNetworkManager.ProductName));
                return;
            }

            string executable = Path.Combine(Path.Combine(wifiNetworkManager.InstallPath, "WifiNetworkSelector"), "WifiNetworkSelector.exe");
            if (!File.Exists(executable))
            {
                MessageBox.Show(String.Format(Resources.Format_FeatureInstallationNotFound, wifiNetworkManager.ProductName));
                return;
            }
            Process.Start(executable, "/hostednetworkgui");

        }
        /// <summary>
        /// Makes the same checks as HostedNetworkSelect but starts the selector without arguments.
        /// </summary>
        void WlanSelect()
        {
            InstallationProductInfo wifiNetworkManager = InstallationManager.Instance.GetInstallation(InstallationManager.InstallationEnum.WifiNetworkManager);
            if (!wifiNetworkManager.Installed)
            {
                MessageBox.Show(String.Format(Resources.Format_FeatureInstallationNotFound, wifiNetworkManager.ProductName));
                return;
            }

            string executable = Path.Combine(Path.Combine(wifiNetworkManager.InstallPath, "WifiNetworkSelector"), "WifiNetworkSelector.exe");
            if (!File.Exists(executable))
            {
                MessageBox.Show(String.Format(Resources.Format_FeatureInstallationNotFound, wifiNetworkManager.ProductName));
                return;
            }
            Process.Start(executable);
        }

        /// <summary>
        /// May be called off the UI thread. While one refresh is queued, skipUpdate drops further
        /// notices; the refresh reads the discovery list fresh, so it also picks up the changes
        /// behind the dropped notices.
        /// </summary>
        void SimulatorsChanged()
        {
            Action updateAction = null;
            if (skipUpdate)
            {
                return;
            }
            skipUpdate = true;

            // Uses the WPF dispatcher when a WPF application exists, and otherwise queues the
            // refresh on the first open Windows Forms form.
            if (Application.Current != null)
            {
                Application.Current.Dispatcher.BeginInvoke(new Action(() => SimulatorsChangedUI()));
            }
            else if (System.Windows.Forms.Application.OpenForms != null && System.Windows.Forms.Application.OpenForms.Count > 0)
            {
                var mainForm = System.Windows.Forms.Application.OpenForms[0];
                mainForm.BeginInvoke(updateAction ?? (updateAction = () => SimulatorsChangedUI()));
            }
        }

        /// <summary>
        /// Brings dest in line with source in place, so items that stay keep their position and
        /// binding. Removed items lose their SelectEvent handler, and only newly added items gain
        /// one. For example, with dest [A, C] and sorted source [A, B, D], C is removed, then B and
        /// D are each appended, giving [A, B, D].
        /// </summary>
        void UpdateList(ObservableCollection<Simulator> dest, List<Simulator> source)
        {
            // Callers already hold the lock on simulators; Monitor locks are reentrant, so taking
            // it again here does not block.
            lock (dest)
            {
                // Remove no longer existing items
                var remove = new List<Simulator>();
                foreach (Simulator s in dest)
                {
                    if (!source.Contains(s))
                    {
                        remove.Add(s);
                    }
                }

                foreach (var s in remove)
                {
                    s.SelectEvent -= SelectSimulatorEvent;
                    dest.Remove(s);
                }

                // Insert new items
                foreach (Simulator s in source)
                {
                    // Contains uses Equals; an item already present is not moved even if its sort
                    // position has changed since it was added.
                    if (!dest.Contains(s))
                    {

                        s.SelectEvent += SelectSimulatorEvent;

                        // Sort into list
                        bool inserted = false;
                        // Inserts before the first item that the new one compares less than, which
                        // keeps an already sorted dest sorted; with no such item it is appended.
                        for (int i = 0; i < dest.Count; i++)
                        {
                            if (s.CompareTo(dest[i]) < 0)
                            {
                                dest.Insert(i, s);
                                inserted = true;
                                break;
                            }
                        }
                        if (!inserted)
                        {
                            dest.Add(s);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Asymmetric: the manikin type is compared only when b has one. For example, a b named
        /// "sim" with no type matches an a named "SIM" of any type, as long as both have the same
        /// IsVirtual.
        /// </summary>
        private static bool EqualEnoughToConnect(Simulator a, Simulator b)
        {
            return a.Name.Equals(b.Name, StringComparison.InvariantCultureIgnoreCase)
                && (!(b.ManikinType.HasValue) || a.ManikinType == b.ManikinType)
                && a.IsVirtual == b.IsVirtual;
        }

        private static object locker = new object();


        /// <summary>
        /// Copies the discovery list before working on it, drops nulls, and applies the saved
        /// recent sort numbers before sorting, so recently used simulators sort by their recent
        /// rank.
        /// </summary>
        void SimulatorsChangedUI()
        {
            lock (simulators)
            {
                var available = new List<Simulator>(simulatorDiscovery.Simulators);
                available.RemoveAll(s => s == null);

                var patientSimulators = new List<Simulator>();
                var virtualSimulatorsList = new List<Simulator>();
                var otherSimulatorsList = new List<Simulator>();
                var recent = Tools.GetRecent(Tools.RecentType.SelectedSimulators);

                foreach (Simulator s in available)
                {
                    // A simulator with no recent entry keeps whatever SortOrder it already had.
                    if (recent.TryGetValue(s.Name, out int recentSortNr))
                    {
                        s.SortOrder = recentSortNr;
                    }

                    // The neonatal types are checked first, so a virtual neonatal simulator goes
                    // to the other list and not to the virtual list.
                    if (s.ManikinType == ManikinNameEnum.NeoNatalAdvanced || s.ManikinType == ManikinNameEnum.NeoNatalLite)
                    {
                        otherSimulatorsList.Add(s);
                    }
                    else if (s.IsVirtual)
                    {
                        virtualSimulatorsList.Add(s);
                    }
                    else
                    {
                        patientSimulators.Add(s);
                    }
                }

                patientSimulators.Sort();
                virtualSimulatorsList.Sort();
                otherSimulatorsList.Sort();

                UpdateList(simulators, patientSimulators);
                UpdateList(virtualSimulators, virtualSimulatorsList);
                UpdateList(otherSimulators, otherSimulatorsList);

                // Auto-reconnect target: the first available simulator that has an IP, can connect
                // and auto-connect, and matches by EqualEnoughToConnect is chosen.
                if (attemptConnectSimulator != null)
                {
                    // Check if we discovered our session qualifier simulator again
                    foreach (Simulator s in available)
                    {
                        // In the instructor application, simulators connected directly to a SimPad
                        // link box are passed over here.
                        if (!string.IsNullOrEmpty(s.IP) && s.CanConnect && !(Tools.IsInstructorApplication && s.IsConnectedDirectlyToSimPadLinkBox))
                        {
                            if (!(s.CanAutoConnect && EqualEnoughToConnect(s, attemptConnectSimulator)))
                            {
                                continue;
                            }

                            // Clearing the target before selecting makes the reconnect happen at
                            // most once; the return skips the skipUpdate reset below.
                            attemptConnectSimulator = null;
                            RawSelectSimulatorEvent(s, SimulatorDiscovery.StartActionEnum.AlreadyStarted);
                            return;
                        }
                    }
                }

                // Lets the next discovery notice queue another refresh.
                skipUpdate = false;
            }
        }

        bool skipUpdate;
        Simulator attemptConnectSimulator;

        /// <summary>
        /// The target stays set until a refresh finds a matching simulator; each UI refresh checks
        /// it.
        /// </summary>
        public void SetAttemptConnectSimulator(Simulator attemptConnectSimulator)
        {
            this.attemptConnectSimulator = attemptConnectSimulator;
        }

        /// <summary>
        /// Going back is allowed when no client connection exists. When one does, the user may
        /// restart, and the saved simulator is cleared first so the restarted program has no stored
        /// simulator; back is refused either way.
        /// </summary>
        public override bool AllowEnteringBackStep()
        {
            if (!NetClientManager.sGet().IsConnected())
            {
                return true;
            }

            if (System.Windows.MessageBox.Show(ElteNo.Startup.Resources.SimulatorConnectedRestartNow, Tools.ProgramName, MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                var state = StartupState.Load();
                state.Simulator = null;
                StartupState.Save(state);
                Tools.Restart();
            }
            // User was asked to restart the application and needs to manually connect to the simulator
            // Either by selecting the simulator in the list, or by using any of the other UI available
            return false;
        }

        /// <summary>
        /// The clicked item is ignored; this opens the same selector as the WLAN command.
        /// </summary>
        public void OnClickSelectedWifi(WlanSelectItem item)
        {
            WlanSelect();
        }


        /// <summary>
        /// Runs on a timer thread, so the UI culture is set here on each run to keep the Resources
        /// texts in the chosen locale; the status properties are set from this thread.
        /// </summary>
        void OnWifiNetworkTick(object sender, EventArgs args)
        {
            System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(Translator.SpecificLocale);

            var showSelectedWifiNetwork = false;
            Wlan.WlanNetworkStatusFlags statusFlags;
            try
            {
                // A new item is made only when the connected network's name differs from the
                // current one, so the bound item stays the same across ticks. Exceptions are
                // ignored, keeping whatever was found before the failure.
                foreach (var network in networkList.GetAvailableNetworks(out statusFlags))
                {
                    if (network.IsConnected)
                    {
                        if (SelectedWifiNetwork == null || !SelectedWifiNetwork.Name.Equals(network.Name))
                        {
                            SelectedWifiNetwork = new WlanSelectItem(networkList, network, OnClickSelectedWifi);
                        }
                        showSelectedWifiNetwork = true;
                    }
                }
            }
            catch
            {
            }

            // No connected network was found this tick, or the listing failed before one was seen.
            if (!showSelectedWifiNetwork)
            {
                SelectedWifiNetwork = null;
            }

            bool wiredPresent = false;
            bool wiredConnected = false;

            // A connected WLAN from the list counts as both present and connected before the
            // adapter scan runs.
            bool wirelessPresent = HasSelectedWifiNetwork;
            bool wirelessConnected = HasSelectedWifiNetwork;
            try
            {
                // Any wireless adapter marks WiFi as present, and any other adapter marks LAN as
                // present. An adapter counts as connected when it is Up, is not tunnel or
                // loopback, and has both sent and received IPv4 bytes. For example, an Ethernet
                // adapter that is Up with 1200 bytes sent and 3400 received gives LAN_Connected.
                foreach (var nic in System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (nic.NetworkInterfaceType == System.Net.NetworkInformation.NetworkInterfaceType.Wireless80211)
                    {
                        wirelessPresent = true;
                        if (!wirelessConnected &&
                            nic.OperationalStatus == System.Net.NetworkInformation.OperationalStatus.Up &&
                            nic.NetworkInterfaceType != System.Net.NetworkInformation.NetworkInterfaceType.Tunnel &&
                            nic.NetworkInterfaceType != System.Net.NetworkInformation.NetworkInterfaceType.Loopback &&
                            nic.GetIPv4Statistics().BytesSent > 0 &&
                            nic.GetIPv4Statistics().BytesReceived > 0)
                        {
                            wirelessConnected = true;
                        }
                    }
                    else
                    {
                        wiredPresent = true;
                        if (!wiredConnected &&
                            nic.OperationalStatus == System.Net.NetworkInformation.OperationalStatus.Up &&
                            nic.NetworkInterfaceType != System.Net.NetworkInformation.NetworkInterfaceType.Tunnel &&
                            nic.NetworkInterfaceType != System.Net.NetworkInformation.NetworkInterfaceType.Loopback &&
                            nic.GetIPv4Statistics().BytesSent > 0 &&
                            nic.GetIPv4Statistics().BytesReceived > 0)
                        {
                            wiredConnected = true;
                        }
                    }
                }
            }
            catch
            {
            }

            // Connected wins, then present but not connected, and with no adapter of that kind
            // found the status is not available.
            if (wiredPresent && wiredConnected)
            {
                LANStatus = Resources.LAN_Connected;
            }
            else if (wiredPresent && !wiredConnected)
            {
                LANStatus = Resources.LAN_NotConnected;
            }
            else
            {
                LANStatus = Resources.LAN_NotAvailable;
            }

            if (wirelessPresent && wirelessConnected)
            {
                WiFiStatus = Resources.WiFi_Connected;
            }
            else if (wirelessPresent && !wirelessConnected)
            {
                WiFiStatus = Resources.WiFi_NotConnected;
            }
            else
            {
                WiFiStatus = Resources.WiFi_NotAvailable;
            }

            // Stays "not available" when a query is already running or when the query returns
            // null. Output containing "1" is tested first, so output with both digits counts as
            // connected.
            string hostedNetworkStatus = Resources.HostedNetwork_NotAvailable;
            if (_activeHostCheckProcess == null)
            {
                var isHostActiveResult = GetIsHostActive();
                if (isHostActiveResult != null)
                {
                    if (isHostActiveResult.Contains("1"))
                    {
                        hostedNetworkStatus = Resources.HostedNetwork_Connected;
                    }
                    else if (isHostActiveResult.Contains("0"))
                    {
                        hostedNetworkStatus = Resources.HostedNetwork_NotConnected;
                    }
                }
            }

            HostedNetworkStatus = hostedNetworkStatus;
            // Only timer ticks have a sender; the direct call from Start skips this.
            if (sender != null)
            {
                HasNoPatientSimulator = Simulators.Count == 0;
            }
        }

        /// <summary>
        /// Non-null while a selector query process is running; the tick checks it to skip a new
        /// query when timer runs overlap.
        /// </summary>
        private Process _activeHostCheckProcess = null;

        /// <summary>
        /// Returns null when the selector is not installed, its file is missing, its major version
        /// is 1 or lower, the process does not start, or the output is empty. Otherwise it returns
        /// the raw standard output.
        /// </summary>
        string GetIsHostActive()
        {
            InstallationProductInfo wifiNetworkManager = InstallationManager.Instance.GetInstallation(InstallationManager.InstallationEnum.WifiNetworkManager);
            if (!wifiNetworkManager.Installed)
            {
                // Not installed
                return null;
            }

            string executable = Path.Combine(Path.Combine(wifiNetworkManager.InstallPath, "WifiNetworkSelector"), "WifiNetworkSelector.exe");
            if (!File.Exists(executable))
            {
                // Not installed
                return null;
            }

            var version = FileVersionInfo.GetVersionInfo(executable);
            if (version.FileMajorPart <= 1)
            {
                // Old WiNeMa versions doesn't have /ishostactive
                return null;
            }

            var processInfo = new ProcessStartInfo
            {
                FileName = executable,
                Arguments = "/ishostactive",
                RedirectStandardOutput = true,
                UseShellExecute = false
            };

            _activeHostCheckProcess = Process.Start(processInfo);
            if (_activeHostCheckProcess == null)
            {
                return null;
            }

            // ReadToEnd blocks until the process closes its output, and reading it before waiting
            // keeps a full output pipe from stalling the child; WaitForExit then gives it 3000 ms
            // before Kill is tried.
            string result = _activeHostCheckProcess.StandardOutput.ReadToEnd();
            if (!_activeHostCheckProcess.WaitForExit(3000))
            {
                try
                {
                    _activeHostCheckProcess.Kill();
                }
                catch
                {
                    // No problem, it didn't run and is probably not installed yet
                }
            }

            _activeHostCheckProcess = null;
            return result.Equals("") ? null : result;
        }

        /// <summary>
        /// Follows the same steps as GetIsHostActive but with /getactivessid, and returns the raw
        /// output, including any line ending. It shares _activeHostCheckProcess, so the tick also
        /// skips its query while this one runs.
        /// </summary>
        string GetActiveHostedNetwork()
        {
            InstallationProductInfo wifiNetworkManager = InstallationManager.Instance.GetInstallation(InstallationManager.InstallationEnum.WifiNetworkManager);
            if (!wifiNetworkManager.Installed)
            {
                // Not installed
                return null;
            }

            string executable = Path.Combine(Path.Combine(wifiNetworkManager.InstallPath, "WifiNetworkSelector"), "WifiNetworkSelector.exe");
            if (!File.Exists(executable))
            {
                // Not installed
                return null;
            }

            var version = FileVersionInfo.GetVersionInfo(executable);
            if (version.FileMajorPart <= 1)
            {
                // Old WiNeMa versions doesn't have /ishostactive
                return null;
            }

            var processInfo = new ProcessStartInfo
            {
                FileName = executable,
                Arguments = "/getactivessid",
                RedirectStandardOutput = true,
                UseShellExecute = false
            };

            _activeHostCheckProcess = Process.Start(processInfo);
            if (_activeHostCheckProcess == null)
            {
                return null;
            }

            string result = _activeHostCheckProcess.StandardOutput.ReadToEnd();
            if (!_activeHostCheckProcess.WaitForExit(3000))
            {
                try
                {
                    _activeHostCheckProcess.Kill();
                }
                catch
                {
                    // No problem, it didn't run and is probably not installed yet
                }
            }

            _activeHostCheckProcess = null;
            return result.Equals("") ? null : result;
        }
    }
}
