/*
 * Finds debriefing systems on the network and lets the user pick one as a wizard step. Start
 * subscribes to change notices from the bonjour discovery wrapper. Each notice restarts a 100 ms
 * timer, so a burst of changes leads to one PerformUpdate. That builds a sorted list from
 * announced services, a configured custom system and recent manual entries, then posts it to the
 * startup window's dispatcher. There UpdateDebriefingSelection refills the three bound collections
 * and, if SetAttemptConnectDebriefing was called beforehand, picks the matching entry by itself.
 * Choosing an entry sets Debriefing, which marks the step ready, and advances the wizard.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Configuration;
using System.Globalization;
using System.Threading;
using System.Net;
using System.Net.Sockets;
using System.Timers;
using System.Text;
using ElteNoPublic.Resources;
using ElteNoPublic.Startup;
using ElteNoPublic.Tools;
using Log = ElteNoPublic.Tools.Log;
using NetDataLib;
using SapsCommonResources;
using static Zalrevel.Startup.StartupLib;
using ObsaVex;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;
using Lleap.Ui.Base.Tools;

namespace Zalrevel.Startup
{
    public class SelectDebriefingViewModel : InterruptibleTaskViewModel
    {
        /// <summary>
        /// The discovery wrapper is created in the constructor that takes the event hub service;
        /// Stop unsubscribes from it and disconnects it.
        /// </summary>
        SimulatorBonjour bonjour;
        Debriefing       debriefing;
        /// <summary>
        /// Entry to select automatically once the list is filled; it is set through
        /// SetAttemptConnectDebriefing and cleared once a match is selected.
        /// </summary>
        Debriefing       attemptConnectDebriefing;

        /// <summary>
        /// Passes null as the event hub service to the other constructor.
        /// </summary>
        public SelectDebriefingViewModel()
          : this(null)
        {
        }

        /// <summary>
        /// Debounce timer: Update restarts it, and its Elapsed handler runs PerformUpdate once 100
        /// ms pass without a new notice.
        /// </summary>
        System.Timers.Timer receivedTimer = new System.Timers.Timer(100);

        #region Properties:
        public Debriefing Debriefing
        {
            get => debriefing;
            set
            {
                // Assigning the same instance again neither notifies nor touches IsReadyForNext.
                if (debriefing == value) return;
                debriefing     = value;
                // Any new assignment, including the placeholder meaning no debriefing, makes the
                // step ready to advance.
                IsReadyForNext = true;
                NotifyPropertyChanged(() => Debriefing);
            }
        }

        ObservableCollection<Debriefing> simViewServers = new ObservableCollection<Debriefing>();
        public ObservableCollection<Debriefing> SimViewServers { get => simViewServers; }

        public bool HasSimViewServers => simViewServers.Count > 0;

        ObservableCollection<Debriefing> sessionViewers = new ObservableCollection<Debriefing>();
        public ObservableCollection<Debriefing> SessionViewers { get => sessionViewers; }

        ObservableCollection<Debriefing> customDebriefSystems = new ObservableCollection<Debriefing>();
        public ObservableCollection<Debriefing> CustomDebriefSystems => customDebriefSystems;

        #endregion

        public SelectDebriefingViewModel(LleapEventHubHandlerService lleapEventHubHandlerService)
            : base(lleapEventHubHandlerService)
        {
            bonjour = new SimulatorBonjour();
            receivedTimer.Elapsed += receivedTimer_Elapsed;
        }

        #region Actions/Commands:
        void SelectEvent(Debriefing debriefing)
        {
            // Stores the chosen display name as recent, and PerformUpdate reads these names back
            // as sort orders for later lists.
            Tools.SaveRecent(Tools.RecentType.SelectedDebriefers, debriefing.DisplayName);
            // Moves the chosen entry to the top of whichever collection holds it. An entry held by
            // none of them, such as a pending automatic entry selected as it is, is selected
            // without being moved.
            if (sessionViewers.Contains(debriefing)) {
                sessionViewers.Remove(debriefing);
                sessionViewers.Insert(0, debriefing);
            }
            else if (simViewServers.Contains(debriefing)) {
                simViewServers.Remove(debriefing);
                simViewServers.Insert(0, debriefing);
            }
            else if (customDebriefSystems.Contains(debriefing)) {
                customDebriefSystems.Remove(debriefing);
                customDebriefSystems.Insert(0, debriefing);
            }
            // Set before Next so that the selection and IsReadyForNext are already in place when
            // the wizard advances.
            Debriefing        = debriefing;
            IsAdvancedOptions = false;
            Next();
        }
        #endregion

        #region WizardStep:
        public override void Stop(StopMethod method)
        {
            // Removing the handler first means later change notices from the wrapper no longer
            // schedule a refresh.
            if (bonjour != null) {
                bonjour.Changed -= Update;
                bonjour.Disconnect();
            }
        }

        public override void Start(CancellationToken cancellationToken) {
            // With automatic local connect, discovery is skipped: a disabled, unconnectable
            // placeholder of type None is selected and the step continues by itself.
            if (Tools.IsAutoLocalConnect) {
                this.Debriefing = new Debriefing() {
                    IsEnabled     = false,
                    CanConnect = false,
                    Name          = "-",
                    Hostname      = "",
                    Address       = "",
                    IsManual      = true,
                    Type          = DebriefingType.None};
                ContinueImmediately = true;
                IsReadyForNext      = true;
                return;
            }
            // Removing before adding keeps a single subscription when Start runs more than once.
            bonjour.Changed -= Update;
            bonjour.Changed += Update;
            // If the connection fails, a message box is shown and the step returns with no
            // entries, leaving Tools.IsError as it was.
            if (!bonjour.Connect()) {
                MessageBox.Show(ElteNo.Startup.Resources.UnableToConnectToBonjourService);
                return;
            }
            // Schedules the first list build right away instead of waiting for a change notice.
            Update();
            Tools.IsError = false;
        }
        #endregion

        #region Advanced or not
        public bool IsAdvancedOptions { get; set; }
        void AdvancedOptions()
        {
            // Leaves Debriefing unchanged and advances with IsAdvancedOptions set; SelectEvent and
            // ContinueWithoutDebrief both reset it to false.
            IsAdvancedOptions = true;
            Next();
        }
        public ICommand AdvancedOptionsCommand
        {
            get
            {
                return new RelayCommand(o => AdvancedOptions());
            }
        }

        public ICommand ContinueWithoutDebriefCommand
        {
            get
            {
                return new RelayCommand(o => ContinueWithoutDebrief());
            }
        }
        void ContinueWithoutDebrief()
        {
            // Same placeholder as the automatic local case: type None, not enabled, not
            // connectable, with empty host and address.
            this.Debriefing = new Debriefing() {
                                                   IsEnabled     = false,
                                                   CanConnect = false,
                                                   Name          = "-",
                                                   Hostname      = "",
                                                   Address       = "",
                                                   IsManual      = true,
                                                   Type          = DebriefingType.None};
            IsAdvancedOptions = false;
            Next();
        }
        #endregion

        #region TryParse
        /// <summary>
        /// Returns true only for text that starts with the exact-case prefix and whose lowercased
        /// form continues with ://sessionview or ://simview. The type then follows from which of
        /// the two matched. On false, the out values keep their defaults.
        /// </summary>
        static bool TryParse_SimVenture(string input, out string name, out string version, out DebriefingType debriefingType, out string interfaceVersion) {
            name              = "";
            version           = "";
            debriefingType    = DebriefingType.None;
            interfaceVersion  = "0.0.0";
            if (!input.StartsWith("SimVentures")) return false;
            if (!input.Contains("&iversion='")) input += "&iversion='0.0.0.1'";
            var isSessionView = input.ToLower().StartsWith("simventures://sessionview");
            var isSimView     = input.ToLower().StartsWith("simventures://simview");
            if (!isSessionView && !isSimView) return false;
            if (isSessionView) {
                // A key missing from the text gives null, which ParseVersionOrZero later turns
                // into version 0.0 for the two version values.
                name             = FindKeyValue(input, "name");
                version          = FindKeyValue(input, "version");
                interfaceVersion = FindKeyValue(input, "iversion");
                debriefingType   = DebriefingType.SessionViewer;
            }
            else if (isSimView) {
                name             = FindKeyValue(input, "name");
                version          = FindKeyValue(input, "version");
                interfaceVersion = FindKeyValue(input, "iversion");
                debriefingType   = DebriefingType.SimViewServer;
            }
            return true;
        }
        #endregion

        #region FindKeyValue
        protected static string FindKeyValue(string input, string key) {
            key += "=";
            int index = input.IndexOf(key);
            if (index < 0) return null;
            int end = input.IndexOf("&", index + key.Length);
            int equalsIndex = input.IndexOf("==", index + key.Length);
            // A '==' ends the value only when it comes before the next '&'. With no '&' left, end
            // stays -1, this check fails and the value runs to the end of input.
            if (equalsIndex > 0 && equalsIndex < end) end = equalsIndex;
            int length = input.Length;
            int valueEnd = (end >= 0 && end < length) ? end : length;
            string retVal = input.Substring(index + key.Length, valueEnd - index - key.Length);
            // Quotes are removed only when the value both starts and ends with one.
            if (retVal.StartsWith("'") && retVal.EndsWith("'"))
                retVal = retVal.Substring(1, retVal.Length - 2);
            return retVal;
        }
        #endregion

        /// <summary>
        /// Runs on a timer thread rather than the UI thread, which is why PerformUpdate sets the UI
        /// culture itself and hands its result to the dispatcher.
        /// </summary>
        void receivedTimer_Elapsed(object sender, ElapsedEventArgs e) {
            receivedTimer.Stop();
            PerformUpdate();
        }

        void Update() {
            // Stop followed by Start restarts the full 100 ms interval, so each new notice within
            // it postpones the rebuild.
            receivedTimer.Stop();
            receivedTimer.Start();
        }

        void PerformUpdate() {
            // Sets this thread's UI culture so resource texts used below come out in the chosen
            // locale.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(Translator.SpecificLocale);
            Profiler.Report("SelectDebriefing");

            List<Debriefing> debriefings = new List<Debriefing>();
            string           computerName = HostNameInfo.GetBonjourAndAliveDataName();

            foreach (var service in bonjour.ServiceList) {
                var list = service.Value.TxtArray;
                // Only the first text record of a service is parsed; services without one, or
                // whose first record is not recognized, are left out.
                if (list.Count >= 1 && TryParse_SimVenture(list[0], out string name, out string version, out DebriefingType debriefingType, out string interfaceVersion)) {
                    List<IPAddress> ipv4Addresses = new List<IPAddress>();
                    // Only IPv4 addresses are kept; with none, the address text becomes the
                    // NoIPAddress resource.
                    foreach (var address in service.Value.Addresses)
                        if (address.IPAddress.AddressFamily == AddressFamily.InterNetwork) ipv4Addresses.Add(address.IPAddress);
                    string addressText = ipv4Addresses.Count > 0 ? string.Join(",", ipv4Addresses.ConvertAll(o => o.ToString()).ToArray()) : ElteNo.Startup.Resources.NoIPAddress;
                    var    buff     = new StringBuilder(service.Value.HostNameWithoutDomain);
                    // Each '-' in the host name is replaced by the character at the same index of
                    // the announced name, up to the shorter length. Example: host Sim-Lab-2 with
                    // name Sim Lab 2 gives the display name Sim Lab 2.
                    for (int i = 0; i < name.Length && i < service.Value.HostNameWithoutDomain.Length; i++) {
                        if (service.Value.HostNameWithoutDomain[i] == '-') buff[i] = name[i];
                    }
                    string displayname  = buff.ToString();
                    var    debriefing = new Debriefing(displayname, debriefingType, ElteNo.Startup.Resources.Version + ": " + version, addressText, name, ipv4Addresses, ParseVersionOrZero(version), ParseVersionOrZero(interfaceVersion));
                    var    computer     = computerName;
                    try {
                        // Each of these characters in the local computer name becomes '-', so the
                        // name can be compared with a display name built from a host name.
                        var characters = "/\\[]\":;|<>+=,?* _";
                        foreach (var c in characters) computer = computer.Replace(c, '-');
                    } catch { }
                    bool thisComputer = false;
                    // An entry also counts as local when any address of this machine equals one of
                    // its IPv4 addresses; a failed lookup is ignored and leaves it non-local.
                    try {
                        var    host = Dns.GetHostEntry(Dns.GetHostName());
                        foreach (var host_address in host.AddressList)
                            foreach (var address in ipv4Addresses)
                                if (host_address.Equals(address)) {
                                    thisComputer = true;
                                    break;
                                }
                    } catch { }

                    // Local entries go to the front of the list; all others are appended.
                    if (computer.Equals(displayname, StringComparison.InvariantCultureIgnoreCase) || thisComputer) {
                        debriefing.IsLocal = true;
                        debriefings.Insert(0, debriefing);
                    }
                    else
                        debriefings.Add(debriefing);
                }

            }

            {
                Debriefing custom = null;
                // A configured address or host name adds a custom entry with its IPv4 addresses.
                // An IPv4 literal is used directly and anything else is resolved through DNS,
                // where a failure leaves the list empty.
                var value         = ConfigurationManager.AppSettings["SimCaptureSimViewProtocolServer"];
                if (value != null && value.Length > 0) {
                    List<IPAddress> list = new List<IPAddress>();
                    IPAddress       ip   = null;
                    if (IPAddress.TryParse(value, out ip) && ip.AddressFamily == AddressFamily.InterNetwork)
                        list.Add(ip);
                    else {
                        try {
                            foreach (var host in Dns.GetHostAddresses(value)) {
                                if (host.AddressFamily == AddressFamily.InterNetwork)
                                    list.Add(host);
                            }
                        }
                        catch (Exception) { }
                    }
                    if (list.Count > 0) custom = new Debriefing("SimCapture", DebriefingType.CustomDebriefSystem, string.Empty, "SimCapture debriefing system", "SimCapture", list, new Version("1.0"), new Version("1.0"));
                }
                // Without a usable setting, a custom entry with no addresses is still added, under
                // a name beginning with '+'.
                if (custom == null) custom = new Debriefing("SimCapture", DebriefingType.CustomDebriefSystem, string.Empty, "SimCapture debriefing system", "+SimCapture", new List<IPAddress>(), new Version("1.0"), new Version("1.0"));
                debriefings.Add(custom);
                // Of the recent manual entries, only those with IsManualWithName set are offered.
                foreach (var o in SelectDebriefingAdvViewModel.LoadRecentDebriefers()) {
                    if (o.IsManualWithName) debriefings.Add(o);
                }
                Dictionary<string, int> recents = Tools.GetRecent(Tools.RecentType.SelectedDebriefers);
                foreach (var debriefer in debriefings) {
                    // An entry whose display name was chosen before gets the sort order stored for
                    // it in the recent list.
                    if (recents.TryGetValue(debriefer.DisplayName, out int sortOrder)) debriefer.SortOrder = sortOrder;
                    // Without the matching license feature, SimView servers and session viewers on
                    // other machines stay listed but are marked unconnectable with an explanatory
                    // comment; local session viewers are not checked here.
                    if (debriefer.Type == DebriefingType.SimViewServer &&
                        !LicenseLib.LicenseManager.HasFeature(FeatureEnum.ConnectToSimViewServer)) {
                        debriefer.Comment    = Texts.License_ConnectingToASimViewServer;
                        debriefer.CanConnect = false;
                    }
                    else if (debriefer.Type    == DebriefingType.SessionViewer &&
                             !debriefer.IsLocal &&
                             !LicenseLib.LicenseManager.HasFeature(FeatureEnum.ConnectToRemoteSessionViewer)) {
                        debriefer.Comment    = Texts.License_ConnectingToARemoteSessionViewer;
                        debriefer.CanConnect = false;
                    }
                }
                // sortera debriefings
                debriefings.Sort();
                // The bound collections are changed only on the UI thread, so the sorted list is
                // posted to the startup window's dispatcher.
                StartupWindowDispatcher.BeginInvoke(new Action<List<Debriefing>>(UpdateDebriefingSelection), debriefings);
            }
        }

        private static bool EqualEnoughToConnect(Debriefing a, Debriefing b) {
            // Matching uses Name alone; display name, type and addresses are not compared.
            return a.Name == b.Name;
        }

        /// <summary>
        /// Parses a version text; a missing or unparsable text gives 0.0.
        /// </summary>
        private static Version ParseVersionOrZero(string text) {
            return Version.TryParse(text, out Version parsed) ? parsed : new Version(0, 0);
        }

        /// <summary>
        /// Clears and refills the three collections, subscribing SelectEvent on each entry and
        /// dropping any other type. Each local entry is inserted at index 0, so local entries end
        /// up in reverse of their sorted order. Exceptions are logged rather than rethrown.
        /// </summary>
        private void UpdateDebriefingSelection(List<Debriefing> debriefings) {
            try {
                ResetDebriefingSystems();

                foreach (var debriefing in debriefings) {
                    try {
                        debriefing.SelectEvent += SelectEvent;
                        if (debriefing.IsLocal) {
                            if (debriefing.Type == DebriefingType.SessionViewer)
                                sessionViewers.Insert(0, debriefing);
                            else if (debriefing.Type == DebriefingType.SimViewServer)
                                simViewServers.Insert(0, debriefing);
                            else if (debriefing.Type == DebriefingType.CustomDebriefSystem)
                                customDebriefSystems.Insert(0, debriefing);
                        } else {
                            if (debriefing.Type == DebriefingType.SessionViewer)
                                sessionViewers.Add(debriefing);
                            else if (debriefing.Type == DebriefingType.SimViewServer)
                                simViewServers.Add(debriefing);
                            else if (debriefing.Type == DebriefingType.CustomDebriefSystem)
                                customDebriefSystems.Add(debriefing);
                        }
                    }
                    catch (Exception ex) {
                        Log.Info(ex.ToString());
                    }
                }
                // The first connectable entry that has an address, an IP or the custom type and
                // whose Name matches is selected. The pending entry is cleared before SelectEvent,
                // so a later refresh does not select it again.
                if (attemptConnectDebriefing != null) {
                    foreach (var debriefing in debriefings) {
                        try {
                            if (!debriefing.CanConnect) continue;
                            if (string.IsNullOrEmpty(debriefing.Address) && debriefing.IpList.Count == 0 && debriefing.Type != DebriefingType.CustomDebriefSystem) continue;
                            if (EqualEnoughToConnect(debriefing, attemptConnectDebriefing)) {
                                Log.Info("Auto connecting to the debriefing system '{0}'", debriefing.Name);
                                attemptConnectDebriefing = null;
                                SelectEvent(debriefing);
                                return;
                            }
                        }
                        catch (Exception ex) {
                            Log.Info(ex.ToString());
                        }
                    }
                    // With no match in the list, a pending entry whose Address equals its Name is
                    // selected as it is; otherwise it stays pending for the next refresh.
                    if (attemptConnectDebriefing.Address != null && attemptConnectDebriefing.Name != null
                                                                 && attemptConnectDebriefing.Address.Equals(attemptConnectDebriefing.Name)) {
                        SelectEvent(attemptConnectDebriefing);
                        attemptConnectDebriefing = null;
                    }
                }
            }
            catch (Exception ex) {
                Log.Info(ex.ToString());
            }
        }

        void ResetDebriefingSystems() {
            sessionViewers.Clear();
            simViewServers.Clear();
            customDebriefSystems.Clear();
        }

        /// <summary>
        /// Takes effect at the next UpdateDebriefingSelection, which consumes it once it is
        /// selected.
        /// </summary>
        public void SetAttemptConnectDebriefing(Debriefing attemptConnectDebriefing)
        {
            this.attemptConnectDebriefing = attemptConnectDebriefing;
        }
    }
}
