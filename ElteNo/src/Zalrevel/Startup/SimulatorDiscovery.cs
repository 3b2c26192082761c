/**
 * SimulatorDiscovery
 * 
 * Search for all SimMan3G, SimMan 3G D2 and SimMan 3G Plus Simulators, either on the LAN or on the local computer.
 * Also look for all simulators (LinkBox, PatientMonitor, Instructor Pad, PDA) connected to SimPad LinkBox 
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Configuration;

using ManikinNameEnum = Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum;

using System.Diagnostics;
using System.Globalization;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Timers;
using System.Windows.Input;

using ElteNo.Startup;

using LiquidTechnologies.Runtime.Net40;

using MDNSServices;

using NetDataLib;

using SapsCommonResources;


using ObsaVex;
using Log = ElteNoPublic.Tools.Log;


namespace Zalrevel.Startup
{
    internal class SimulatorDiscovery : NotifyPropertyChangedBase
    {
        public enum StartActionEnum
        {
            AlreadyStarted,
            StartSimManBabyLinkBox,
            StartSimPadLinkBox,
            SelectVirtual,
            StartVirtual,
            /// <summary>Start the local engine for the simulator (LinkBox engine, or virtual when it has no address).</summary>
            StartLocalEngine
        }

        // Licence facts StartupManager reads once at start, for the newer callers.
        public static bool HasBasicLicense { get; set; }
        public static bool HasNoLicense { get; set; }
        public static bool IsPatientMonitorConnectionToLinkboxAllowed { get; set; }
        public static bool IsConnectionToManikinAllowed { get; set; }
        public static bool IsConnectionToRemoteVirtualSimulatorAllowed { get; set; }

        /// <summary>
        /// Waits until the simulator service on the host no longer answers, or the time is up.
        /// </summary>
        public static async System.Threading.Tasks.Task WaitForServerToDisappearAsync(string host, bool isConnectedDirectlyToSimPadLinkBox, int timeoutMs)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            IPAddress[] addresses;
            try { addresses = Dns.GetHostAddresses(host); }
            catch (SocketException) { return; }
            while (DateTime.Now < end && addresses.Any(a => NetworkTools.IsPortOpen(a, 15021, 500)))
            {
                await System.Threading.Tasks.Task.Delay(500);
            }
        }

        enum VersionDifference
        {
            Major,
            Minor,
            None
        }

        static readonly string VirtualName = Translator.gettextTranslate(Tools.GetDescription(ManikinFamilyType.VirtualSimulator), false);

        // Service names
        //
        public const string SimBridgeMDNSServiceName = "_simbridge._tcp";
        public const string SimMonitorMDNSServiceName = "_simmonitor._tcp";
        public const string SimEngineMDNSServiceName = "_simse._tcp";

        /** 
         * Must be larger than time before broadcast packet is invalid, which happens
         * after 2500+1200+256 msec. Time is calculated to be 3957 msec
         */
        const int SimMan3GServerAliveObsolescence = 5000;

        /**
         * Must be at least 45 seconds to give the template enough time to load on slow PCs
         */
        const int MaxWaitForServerStartupMsec = 45000;

        List<Simulator> simulators = new List<Simulator>();
        public List<Simulator> Simulators
        {
            get
            {
                lock (simulators)
                {
                    // Returns a copy taken under the lock, so callers can loop over it while
                    // Update rebuilds the list.
                    return new List<Simulator>(simulators);
                }
            }
        }

        bool allowStartingVirtualManikin = true;
        public bool AllowStartingVirtualManikin
            {
            get { return this.allowStartingVirtualManikin; }
            set { this.allowStartingVirtualManikin = value; }
            }

        public event Action SimulatorsChanged;

        void RaiseSimulatorChanged()
        {
            // Notify the one who cares (UI)
            //
            if (SimulatorsChanged != null)
                SimulatorsChanged();
        }

        global::LinkBox.LinkBoxScanner simManBabyDetection = new global::LinkBox.LinkBoxScanner();
        string localVersion = "0.0.0.0";  // Local version => server version
        string vS2LinkBoxProtocolVersion = ""; // This is name of the SP-network version for LinkBox to be upgraded
        string vS2LinkBoxSystemVersion = ""; // This is name of the Syste-version for LinkBox to be upgraded

        /// <summary>
        /// Names are looked up without regard to case, so two devices whose names differ only in
        /// case share one map entry.
        /// </summary>
        Dictionary<string, Simulator> nameToServerMap = new Dictionary<string, Simulator>(StringComparer.OrdinalIgnoreCase);

        Bonjour bonjourDetection;
        System.Timers.Timer simman3GDetection;
        System.Timers.Timer updateTimer;

        public SimulatorDiscovery()
        {
            //set local version
            FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(Assembly.GetAssembly(new AliveData().GetType()).Location);
            localVersion = versionInfo.FileVersion;

            // New set up for verision hanling
            //
            simman3GDetection = new System.Timers.Timer();
            simman3GDetection.Interval = 2000;
            simman3GDetection.Elapsed += RequestSimMan3GAlive;

            updateTimer = new System.Timers.Timer();
            updateTimer.Interval = 500;
            updateTimer.Elapsed += (s, e) => Update();

            // Build service list
            //
            List<string> serviceList = new List<string>();
            serviceList.Add(SimBridgeMDNSServiceName);
            serviceList.Add(SimMonitorMDNSServiceName);
            serviceList.Add(SimEngineMDNSServiceName);

            bonjourDetection = new Bonjour(serviceList);
        }

        /// <summary>
        /// Start the simulator service
        /// </summary>
        public void Start()
        {
            // Set needed sever versions
            //
            vS2LinkBoxProtocolVersion = ConfigurationManager.AppSettings["VS2LinkBoxProtocolVersion"];
            vS2LinkBoxSystemVersion = ConfigurationManager.AppSettings["VS2LinkBoxSystemVersion"];

            // Detect Bonjour (_simse._tcp, _simbridge._tcp, _simmonitor._tcp)
            //
            this.bonjourDetection.Changed += UpdateBonjour;
            this.bonjourDetection.Connect();

            // Find SAP Baby's by using the SimMan baby library
            // The PatientMonitor does not use FAMS and hence it
            // does not need to find SimBaby's
            //
            if (!Tools.IsPatientMonitor)
            {
                // The scanner asks back whether a local LinkBox engine is already running; Stop
                // clears this callback again.
                this.simManBabyDetection.IsSimManBabyServerRunning = IsSimManBabyServerRunning;
                this.simManBabyDetection.Scan();
            }

            // The first alive request is made at once, and the timer then repeats it every 2 s to
            // find servers that answer late.
            RequestSimMan3GAlive(null, null);

            // Scan again after <short> delay, just to catch new servers that were
            // too slow to appear in the initial scan
            //
            this.simman3GDetection.Start();

            this.updateTimer.Start();

            this.Update();
        }

        /// <summary>
        /// Stop the simulator service
        /// </summary>
        public void Stop()
        {
            // The wait cursor is set from the calling thread, so Stop has to be called on the UI
            // thread.
            Mouse.OverrideCursor = Cursors.Wait;

            if (!Tools.IsPatientMonitor)
            {
                this.simManBabyDetection.IsSimManBabyServerRunning = null;
                this.simManBabyDetection.StopScanning();
            }

            this.updateTimer.Enabled = false;

            this.simman3GDetection.Enabled = false;

            this.bonjourDetection.Changed -= UpdateBonjour;
            this.bonjourDetection.Disconnect();

            // No longer needed - but initiates a job which might prevent us from exiting
            // correctly in queue with alive-data.
            //
            ClientFacade.sGet().RemoveServerAliveJobs();

            Mouse.OverrideCursor = null;
        }

        bool bonjourDetectionOnly = false;

        private void StartBonjourOnly()
        {
            bonjourDetectionOnly = true;

            // Set needed sever versions
            //
            vS2LinkBoxProtocolVersion = ConfigurationManager.AppSettings["VS2LinkBoxProtocolVersion"];
            vS2LinkBoxSystemVersion = ConfigurationManager.AppSettings["VS2LinkBoxSystemVersion"];

            // Detect Bonjour (_simse._tcp, _simbridge._tcp, _simmonitor._tcp)
            //
            this.bonjourDetection.Changed += UpdateBonjour;
            this.bonjourDetection.Connect();

            this.updateTimer.Start();

            this.Update();
        }


        public void StopBonjourOnly()
        {
            this.updateTimer.Enabled = false;
            this.bonjourDetection.Changed -= UpdateBonjour;
            this.bonjourDetection.Disconnect();

            bonjourDetectionOnly = false;
        }


        /// <summary>
        /// Called when the Bonjour service list has changed; refreshes the lists of servers
        /// </summary>
        void UpdateBonjour()
        {
            this.Update();
        }

        bool isLocalSimulatorRunning = false;

        /// <summary>
        /// Refresh all lists of connected servers
        /// </summary>
        void Update()
        {
            try
            {
                ObsaVex.Profiler.Report("SimulatorDiscovery");

                // Timer callbacks run on pool threads, which do not take the UI culture, so the
                // translated texts need the culture set here each time.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(Translator.SpecificLocale);
                // The timer is stopped while the list is rebuilt and restarted in finally, so a
                // slow scan does not run twice at once, and an error does not stop further scans.
                this.updateTimer.Enabled = false;

                // Set of variables in sync

                lock (simulators)
                {
                    this.simulators.Clear();
                    this.nameToServerMap.Clear();
                    this.isLocalSimulatorRunning = false;

                    AddBonjourServers();

                    string message;

                    if (!this.bonjourDetectionOnly)
                    {
                        AddSimMan3GServers();
                        if (!Tools.IsPatientMonitor)
                        {
                            AddSimManBabyServers();
                        }

                        AddVirtualSimulator();

                        // Only add SimRate if there is no real one of the type
                        //
                        if (simulators.Count(x => x.ManikinType == ManikinNameEnum.SimRate07Infant) == 0)
                            AddVirtualSimulator(ManikinNameEnum.SimRate07Infant);
                        if (simulators.Count(x => x.ManikinType == ManikinNameEnum.SimRate09Infant) == 0)
                            AddVirtualSimulator(ManikinNameEnum.SimRate09Infant);
                    }

                    // CanConnect is run again over every entry, so licence and type rules are
                    // applied after all sources are merged, and notes are put first.
                    foreach (Simulator simulator in this.simulators)
                    {
                        simulator.CanConnect = CanConnect(simulator, out message);
                    }
                }
                RaiseSimulatorChanged();
            }
            catch (Exception e)
            {
                Log.Info(e, "Simulator discovery update failed");
            }
            finally
            {
                this.updateTimer.Enabled = true;
            }
        }

        /// <summary>
        ///  This might take quite a while, because we (may) use the AliveData, which updates the
        ///  protocol every <400> msec; however, the isServerAlive seems to catch data soon enough.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        void RequestSimMan3GAlive(object sender, EventArgs eventArgs)
        {
            ObsaVex.Profiler.Report("RequestSimMan3GAlive");
            try
            {
                // We want to ensure that the SimMan3G Alive data is not currently
                // being requested. Therefore, disable the timer during request and
                // re-enable it in finally
                //
                this.simman3GDetection.Enabled = false;

                ClientFacade.sGet().RequestAliveData();
            }
            catch (Exception e)
            {
                Log.Info(e, "RequestAliveData failed");
            }
            finally
            {
                this.simman3GDetection.Enabled = true;
            }
        }

        public bool IsLocalServerProcessRunning()
        {
            bool running = false;
            Process[] processes = Process.GetProcessesByName("ri_app");

            if (processes != null && processes.Length > 0)
            {
                running = true;
            }

            return running;
        }

        /// <summary>
        /// Add all SimMan3G to the list; SimMan3G's are found by using the alive data sent by each machine.
        /// 
        /// NOTE: It is not really an issue that a local server "messes up" the list
        /// and since it is not true DNS-SD, we cannot use the DNS-SD names to differentiate servers.
        /// </summary>
        void AddSimMan3GServers()
        {
            // Get the data from network
            //
            List<AliveData> aliveData = ClientFacade.sGet().GetServerAliveDataNoOlderThan(SimMan3GServerAliveObsolescence);

            string localNameGiven = HostNameInfo.GetLocalNameGiven();

            foreach (AliveData alive in aliveData)
            {
                // As the IP has to be unique, only update if IP is unique
                //
                Simulator simulator = new Simulator();
                simulator.IPLocations = new List<MDNSServiceItemLocation>();
                simulator.IPLocations.Add(new MDNSServiceItemLocation(IPAddress.Parse(alive.mIP), null));
                simulator.IP = alive.mIP;
                simulator.InterfaceIndex = 1001;
                simulator.IPList = simulator.IP;

                string hostname = alive.mSender;

                simulator.ManikinType = ManikinTypeManager.GetManikinTypeFromInt((int)alive.SimMan3GManikinType);

                // All sim mans are true manikins currently...
                //
                simulator.IsConnectedDirectlyToSimPadLinkBox = false;

                // Marks the local engine by an exact, case-sensitive match of the sender name
                // against the local host name, while the Bonjour path compares both names in lower
                // case.
                if (alive.mSender == localNameGiven)    // hack!!
                {
                    simulator.IsLocalSimEngine = true;
                    isLocalSimulatorRunning = true;
                }

                if (alive.IsVirtualManikin)
                {
                    if (simulator.IsLocalSimEngine)
                    {
                        simulator.Name = VirtualName;
                    }
                    else
                    {
                        simulator.Name = hostname;
                    }
                    simulator.IsVirtual = true;
                    simulator.Host = hostname;
                }
                else
                {
                    // A real manikin behind a LinkBox is listed under the LinkBox id, and a bare
                    // engine under its host name. Host always stays the sender, so the duplicate
                    // check by host below still works.
                    if (alive.LinkBoxId == "")
                    {
                        simulator.Host = hostname;
                        simulator.Name = hostname;
                    }
                    else
                    {
                        simulator.Host = hostname;
                        simulator.Name = alive.LinkBoxId;
                    }
                }

                simulator.ManikinType = ManikinTypeManager.GetManikinTypeFromInt((int)alive.SimMan3GManikinType);

                simulator.ProtocolVersion = alive.mRev;
                simulator.ApplicationVersion = alive.mARev;
                // Alive data without an application version falls back to the protocol version, so
                // version notes always have a value to show.
                if (simulator.ApplicationVersion == null)   // May be undefined e.g in SimPad Server
                    simulator.ApplicationVersion = simulator.ProtocolVersion;   // -> use .mRev

                // Compare versions to see if simman server must be upgraded/downgraded
                //
                try
                {
                    string serverVersion = simulator.ProtocolVersion;
                    string clientVersion = localVersion;

                    bool? serverOldest;

                    VersionDifference versiondiffers = CheckServerVersion(clientVersion, serverVersion, out serverOldest);

                    string serverName = serverOldest == true ? Resources.PatientSimulator : Tools.ProgramName;

                    try
                    {
                        simulator.SimulatorVersionIsNewer = new Version(serverVersion) > new Version(clientVersion);
                    }
                    catch { /* Ignore if fails - not important, as long as is does not fail the application */ }

                    if (alive.mSession.mPhysCheck != "")
                        simulator.Comments.Add(Resources.PulseChecked);

                    if (versiondiffers == VersionDifference.Major)
                    {
                        // A major mismatch is reported as a licence problem when the licence is
                        // missing or basic, and as a version problem only with a full licence. In
                        // every case the device cannot connect.
                        if (LicenseLib.LicenseManager.LicenseType == LicenseType.None)
                            simulator.NoLicense = true;
                        else if (LicenseLib.LicenseManager.LicenseType == LicenseType.BasicIA)
                            simulator.BasicLicense = true;
                        else
                            simulator.VersionDiffersByMajor = true;

                        simulator.CanConnect = false;
                    }
                    else if (versiondiffers == VersionDifference.Minor)
                    {
                        simulator.VersionDiffersByMinor = true;
                        simulator.Comments.Add(String.Format(Resources.FormatConsiderUpgradeDevice, serverName));
                    }

                    if (alive.mSession.mMaster != "")
                    {
                        string scenarioDescription = Resources.SimulationRunningStartedBy + " ";
                        string startedBy = alive.mSession.mMaster;
                        // Only the first word of the master name is shown. Example: "Anna Lee"
                        // gives "Anna"; a leading space (IndexOf == 0) keeps the whole text.
                        if (startedBy.IndexOf(" ") > 0)
                        {
                            startedBy = startedBy.Substring(0, startedBy.IndexOf(" ")).Trim();
                        }

                        scenarioDescription += (startedBy + "/" + alive.mSession.mServer);
                        simulator.Comments.Add(scenarioDescription);
                        simulator.ScenarioDescription = scenarioDescription;
                    }
                    else
                    {
                        simulator.Comments.Add(Resources.RunningInStartState);
                        simulator.ScenarioDescription = Resources.RunningInStartState;
                    }
                }
                catch (Exception e)
                {
                    ClientWarningManager.get().reportException(e, "SimulatorDiscovery.AddAliveDataServers: " + e.Message);
                }

                DateTime lastPhysicalCheckDateTime = simulator.LastPhysicalCheck;
                // On a failed parse TryParse sets the out value to DateTime.MinValue.
                // LastPhysicalCheck is only written on success, so an earlier value is kept.
                if (DateTime.TryParse(alive.mSession.mPhysCheck, out lastPhysicalCheckDateTime))  // The last physical check as datetime
                {
                    simulator.LastPhysicalCheck = lastPhysicalCheckDateTime;
                }

                simulator.IsRealManikin = (simulator.ManikinType == ManikinNameEnum.SimMan3G ||
                                              simulator.ManikinType == ManikinNameEnum.SimMan3GEssential || simulator.ManikinType == ManikinNameEnum.SimMan3GTrauma ||
                                              simulator.ManikinType == ManikinNameEnum.SimMan3GD2 || simulator.ManikinType == ManikinNameEnum.SimMan3GPlus) &&
                                              !simulator.IsVirtual;

                // Only update/add if host is not already in list (needed!)
                //
                if (simulators.FirstOrDefault(p => p.Host.ToLower() == simulator.Host.ToLower()) == null)
                {
                    simulators.Add(simulator);

                    // Add simulator to Server Map. The server map is used by TouchStartup to find a simulator to connect
                    // to when it is called with a specific manikin name
                    //
                    this.nameToServerMap[simulator.Name] = simulator;
                }
            }
        }

        static string StripMDNSServiceName(string name)
        {
            // Note that stripping name of serice is slightly complicated as
            // web could be called "_simbridge._tcp" etc
            //
            if (name.Contains(SimBridgeMDNSServiceName))
            {
                // Cuts the service type and the '.' before it from the full name. Example:
                // "Room1._simbridge._tcp.local" gives "Room1". A name that starts with the service
                // type would give index -1 and throw.
                return name.Substring(0, name.IndexOf(SimBridgeMDNSServiceName) - 1);
            }
            if (name.Contains(SimMonitorMDNSServiceName))
            {
                return name.Substring(0, name.IndexOf(SimMonitorMDNSServiceName) - 1);
            }
            if (name.Contains(SimEngineMDNSServiceName))
            {
                return name.Substring(0, name.IndexOf(SimEngineMDNSServiceName) - 1);
            }

            return name;
        }


        void AddSimPadLinBox(MDNSServiceItem item)
        {
            Simulator simulator;

            string cid = ".";
            string manikin = ".";
            string pmid = ".";
            string protocolVersion = null;
            string appVersion = "0.0.0.0";
            
            string simulatorServiceComboName = StripMDNSServiceName(item.FullName);

            // The same device can arrive under several service types that strip to the same name.
            // It is only processed again when the earlier entry came without the _simmonitor
            // service and this one carries it; every other repeat is dropped.
            if (this.nameToServerMap.ContainsKey(simulatorServiceComboName))
            {
                if (!this.nameToServerMap[simulatorServiceComboName].SimMonitorServiceRunning &&
                    item.FullName.Contains(SimMonitorMDNSServiceName))
                {
                    simulator = this.nameToServerMap[simulatorServiceComboName];
                    simulator.CanConnect = true;
                    // Clears the notes from the first pass, because this pass builds the version
                    // and usage notes again for the entry reused from the map.
                    simulator.Comments.Clear();
                }
                else
                {
                    return; // Duplicate
                }
            }
            else
            {
                simulator = new Simulator();
            }

            simulator.Name = simulatorServiceComboName;
            simulator.Host = simulatorServiceComboName;
 
            simulator.SimMonitorServiceRunning = item.FullName.Contains(SimMonitorMDNSServiceName);

            simulator.CopyFrom(item);

            var txts = item.TxtArray;
            foreach (string str in txts)
            {
                // Each text record is expected as "key=value". A record without '=' gives a
                // one-element array and is skipped.
                string[] strs = str.Split(new[] { '=' });
                if (strs.Length > 1 && strs[1] != "")
                {
                    switch (strs[0].ToLower())
                    {
                        case "cid":
                            cid = strs[1];
                            break;
                        case "pmid":
                            pmid = strs[1];
                            break;
                        case "manikin":
                            manikin = strs[1];
                            break;
                        case "ver":
                            protocolVersion = strs[1];

                            // Alpha or Beta or RC version etc attached?
                            // remove it as it will not be parsed as a version
                            //
                            int minusPos = protocolVersion.IndexOf('-');
                            // Cuts a pre-release suffix so Version can parse it. Example:
                            // "3.1.2-beta" becomes "3.1.2". A leading '-' (position 0) is kept as
                            // is.
                            if (minusPos > 0)
                            {
                                protocolVersion = protocolVersion.Substring(0, minusPos);
                            }

                            // special handling needed when developing the server:
                            // the version is not correctly set in the files in the development env.
                            //
                            Version version;
                            if (!Version.TryParse(protocolVersion, out version))
                            {
                                protocolVersion = "9.9.9.9";
                            }
                            break;
                        case "ifver":
                            appVersion = strs[1]; // Version of the Interface (protocol) towards SimForClient
                            break;
                        default: // do nothing with other keys
                            break;
                    }
                }
            }

            // Convert to manikin type based on the underlying SimPad type, which will tell us
            // which type to show in the list along with if LinkBox is Advanced or not
            // ATTENTION, normally we use GetManikinTypeFromInt to convert, but for the SimPad server this is special
            // as it does not have the same id's as the manikin (we try to follow the system with
            // partner speak of manikin/virtual patient, but for the PatientMonitor/SimPad it uses only
            // SimPad for 'manikin' as the user is expected to know that the SimPad is the manikin/VP when uses a PM..).
            if (manikin != ".")
            {
                // The SimPad id table is used here instead of GetManikinTypeFromInt because the
                // SimPad ids differ from the manikin ids. Int16.Parse throws on a non-numeric
                // "manikin" record.
                simulator.ManikinType = ManikinTypeManager.GetManikinTypeFromSimPadInt(Int16.Parse(manikin));

                SimPadManikinType simPadType = (SimPadManikinType)Int16.Parse(manikin);
                if (simPadType == SimPadManikinType.SIM_NEW_B)
                {
                    simulator.IsAdvanced = false;
                }
                else if (simPadType == SimPadManikinType.SIM_NEW_B_ADV)
                {
                    simulator.IsAdvanced = true;
                }
            }
            else
            {
                // Unknown manikin Type
                //
                simulator.ManikinType = null;
            }



            if (cid != ".")
            {
                simulator.SimPadLinkBoxClient = cid;

                if (Tools.IsInstructorApplication)
                {
                    // No need for connecting to list from SP-CL if in SapsOne - LinkBox can't give any data today
                    //
                    if (this.nameToServerMap.ContainsKey(cid))
                        return;

                    simulator.CanConnect = false;
                }
                else if(Tools.IsPatientMonitor && pmid == ".") // Not yet used by other PM
                {
                    // This may change in the future depending on how LinkBox handles multiple connections. 
                    // ATTENTION The PatientMonitor cannot use ExternalTrigger and SetVSReady currently as
                    // LnkBox does not tell the sender which linkBox generated the led-event (what a waste)
                    //
                    simulator.CanConnect = true;  // Currently marked as connectable e.g. to show simnames...
                }
                else
                {
                    simulator.CanConnect = false;
                }
            }

            if (pmid != ".")
            {
                // SimPadLinkBoxClient was only set when cid was present, so this branch fills it
                // in the case the cid block above skipped. It also assumes the property is not
                // null.
                if (simulator.SimPadLinkBoxClient.Length == 0 && cid != ".") // PatientMonitor only GUID
                {
                    simulator.SimPadLinkBoxClient = cid; // Put CGUID to SimPad
                }

                // A patient monitor id may carry a display name after the '✂' separator. Only that
                // part after the separator is shown to the user.
                string[] strs = pmid.Split(new[] { '✂' }); // This is WebPad/iPad/Android LinkBox add-on
                
                if (strs.Length > 1) // WebPad had additional name
                {
                    simulator.Comments.Add(Resources.UsedBy + strs[1]);
                }
                else
                {
                    simulator.Comments.Add(Resources.UsedBy + pmid);
                }

                simulator.PatientMonitorAlreadConnected = true;
            }

            // Compare versions to see if simman server must be upgraded/downgraded
            //
            // Could be done before sent to; however, im doing it at this location
            // in order to ensure that the property updates etc work nicely.
            //
            {
                string serverVersion = appVersion; // This is the LinkBox application version
                string clientVersion = vS2LinkBoxProtocolVersion;

                bool? serverOldest;

                // NEW Check for compatibility between linkbox and vs2!
                //
                VersionDifference versiondiffers;
                try
                {
                    versiondiffers = CheckServerVersion(clientVersion, serverVersion, out serverOldest);
                }
                catch (Exception e)
                {
                    Log.Info(e, "LinkBox version check failed");
                    return;
                }

                try
                {
                    simulator.SimulatorVersionIsNewer = new Version(appVersion) > new Version(vS2LinkBoxProtocolVersion);
                }
                catch { /* Ignore if fails - not important, as long as is does not fail the application */ }

                // serverOldest == true means the LinkBox is the side that is behind, so the note
                // names the LinkBox as the device to upgrade; otherwise it names this program.
                string serverName = serverOldest == true ? Resources.SimPadLinkBox : Tools.ProgramName;

                if (versiondiffers == VersionDifference.Major)
                {
                    if (LicenseLib.LicenseManager.LicenseType == LicenseType.None)
                        simulator.NoLicense = true;
                    else if (LicenseLib.LicenseManager.LicenseType == LicenseType.BasicIA)
                        simulator.BasicLicense = true;
                    else
                        simulator.VersionDiffersByMajor = true;

                    simulator.CanConnect = false;
                    simulator.Comments.Add(String.Format(Resources.FormatUpgradeDeviceToConnect, serverName));
                }
                else if (versiondiffers == VersionDifference.Minor)
                {
                    simulator.VersionDiffersByMinor = true;
                    simulator.Comments.Add(String.Format(Resources.FormatConsiderUpgradeDevice, serverName));
                }

                // Check for specific version of LinkBox being upgraded
                //
                if (Tools.IsPatientMonitor && !simulator.SimMonitorServiceRunning)
                {
                    simulator.CanConnect = false; // Not connectable if linkbox is not open for Simmonitor connection!
                    // just ignore message.
                }


                // Can only be used if not too old; the minimum LinkBox version is read from the configuration
                //
                if (simulator.CanConnect)
                {
                    try
                    {
                        // Runs only while the device is still connectable, and compares the "ver"
                        // text record against the configured minimum system version. The
                        // version-parsing exceptions, including a null protocolVersion when no
                        // "ver" record came, are swallowed by the empty catch, so the device then
                        // stays connectable.
                        if (protocolVersion != "Debug Version" && new Version(protocolVersion) < new Version(vS2LinkBoxSystemVersion)) // Disregard debug version
                        {
                            if (LicenseLib.LicenseManager.LicenseType == LicenseType.None)
                                simulator.NoLicense = true;
                            else if (LicenseLib.LicenseManager.LicenseType == LicenseType.BasicIA)
                                simulator.BasicLicense = true;
                            else
                                simulator.VersionDiffersByMajor = true;

                            simulator.CanConnect = false;
                            simulator.SimulatorVersionIsNewer = false;

                            simulator.Comments.Add(String.Format(Resources.FormatUpgradeDeviceToConnect, Resources.SimPadLinkBox));
                        }
                    } 
                    catch
                    {
                    }
                }

                simulator.IsConnectedDirectlyToSimPadLinkBox = true;

                // The protocol version is only stored for connectable devices, so a refused
                // LinkBox keeps whatever ProtocolVersion CopyFrom or a reused map entry left.
                if (simulator.CanConnect)
                {
                    simulator.ProtocolVersion = protocolVersion;
                }
                simulator.IsSimPadLinkBox = true;
                // The map is updated even if the device is not added to the list below, so a later
                // duplicate under the same name is still caught by the check at the top.
                this.nameToServerMap[simulator.Name] = simulator;

                simulator.IsRealManikin = true;

                // Note that the typename used should always be SimPadLinkBox otherwise we need to
                // change the user interface to not just display the manikinname
                //
                if (Tools.IsInstructorApplication)
                {
                    if (simulator.ManikinType == ManikinNameEnum.PatientMonitor)
                    {
                        simulator.CanConnect = false;
                    }
                }

                if (Tools.IsPatientMonitor)
                {
                    if (simulator.ManikinType == ManikinNameEnum.SimManT ||
                        simulator.ManikinType == ManikinNameEnum.SimManBaby ||
                        simulator.ManikinType == ManikinNameEnum.SimJunior)
                    {
                        // Not working with patientmonitor.
                        simulator.CanConnect = false;
                        simulator.Comments.Add(Resources.License_ConnectingToThisTypeOfSimulator);
                    }
                }

                // Only the listed LinkBox manikin types appear in the instructor list; the patient
                // monitor shows every LinkBox.
                if (Tools.IsPatientMonitor ||
                    simulator.ManikinType == ManikinNameEnum.PatientMonitor ||  // Only for PatientMonitor
                    simulator.ManikinType == ManikinNameEnum.SIM_NEW_B_ADV ||
                    simulator.ManikinType == ManikinNameEnum.VS2_SimJunior ||
                    simulator.ManikinType == ManikinNameEnum.SIM_NEW_B ||
                    simulator.ManikinType == ManikinNameEnum.VS2_SimMan ||
                    simulator.ManikinType == ManikinNameEnum.SimManT ||
                    simulator.ManikinType == ManikinNameEnum.SimManBaby ||
                    simulator.ManikinType == ManikinNameEnum.SimJunior)
                {
                    if (!simulators.Contains(simulator))
                        simulators.Add(simulator);
                }
            }
        }

        void AddSimulationEngine(MDNSServiceItem item)
        {
            string localNameGiven = HostNameInfo.GetLocalNameGiven();
            string serverHostNameNoDomain = item.HostNameWithoutDomain;

            Simulator simulator = new Simulator();

            simulator.CopyFrom(item);

            string manikin = item.GetDictionaryValue("simulator");

            // Convert to manikin type based on internal arrangement 
            // ATTENTION Update method when SimEngine(SAPS) changes the manikin ids!
            ManikinNameEnum manikinType = ManikinNameEnum.PatientMonitor;
            try
            {
                // An unknown manikin id is logged, and the entry falls back to the PatientMonitor
                // type.
                manikinType = Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnumConverter.ManikinNameEnumFromString(manikin);
            }
            catch (LtInvalidValueException ex)
            {
                ClientWarningManager.get().reportException(ex, "Unknown manikin type in network");
            }

            simulator.ManikinType = manikinType;

            // Not all linkboxes are connected via PSP-protocol (VS2 and SimHD are not)
            //
            simulator.IsConnectedDirectlyToSimPadLinkBox = false;
            // The local engine is found by comparing host names in lower case.
            if (serverHostNameNoDomain.ToLower() == localNameGiven.ToLower()) // Lowercase the hostname
            {
                simulator.IsLocalSimEngine = true;
                isLocalSimulatorRunning = true;
            }

            // By defalt all SimEngine's are virtual - this can be different if it is a Sim Linkbox server though
            //
            string virtualSimulator = item.GetDictionaryValue("virtual");
            // A missing "virtual" record means the engine is virtual.
            if (virtualSimulator == "")
                virtualSimulator = "1";

            if (virtualSimulator == "1")
            {
                if (simulator.IsLocalSimEngine)
                    simulator.Name = VirtualName;
                else
                    simulator.Name = serverHostNameNoDomain;
                
                simulator.IsVirtual = true;
                simulator.Host = serverHostNameNoDomain;

            }
            else
            {
                string linkBoxId = item.GetDictionaryValue("linkbox");


                if (linkBoxId == "")
                {
                    simulator.Host = serverHostNameNoDomain;
                    simulator.Name = serverHostNameNoDomain;
                }
                else
                {
                    simulator.Host = serverHostNameNoDomain;
                    simulator.Name = linkBoxId;
                }
            }

            simulator.ProtocolVersion = item.GetDictionaryValue("ver");
            simulator.ApplicationVersion = item.GetDictionaryValue("aver");
            if (simulator.ApplicationVersion == "")
                simulator.ApplicationVersion = simulator.ProtocolVersion;

            string physCheck = item.GetDictionaryValue("trig");
            
            // Compare versions to see if simman server must be upgraded/downgraded
            //
            try
            {
                string serverVersion = simulator.ProtocolVersion;
                string clientVersion = localVersion;

                bool? serverOldest;

                VersionDifference versiondiffers = CheckServerVersion(clientVersion, serverVersion, out serverOldest);

                string serverName = serverOldest == true ? Resources.PatientSimulator : Tools.ProgramName;

                try
                {
                    simulator.SimulatorVersionIsNewer = new Version(serverVersion) > new Version(clientVersion);
                }
                catch { /* Ignore if fails - not important, as long as is does not fail the application */ }

                if (physCheck != "")
                    simulator.Comments.Add(Resources.PulseChecked);

                if (versiondiffers == VersionDifference.Major)
                {
                    if (LicenseLib.LicenseManager.LicenseType == LicenseType.None)
                        simulator.NoLicense = true;
                    else if (LicenseLib.LicenseManager.LicenseType == LicenseType.BasicIA)
                        simulator.BasicLicense = true;
                    else
                        simulator.VersionDiffersByMajor = true;

                    simulator.CanConnect = false;
                }
                else if (versiondiffers == VersionDifference.Minor)
                {
                    simulator.VersionDiffersByMinor = true;
                    simulator.Comments.Add(String.Format(Resources.FormatConsiderUpgradeDevice, serverName));
                }

                string scenarioId = item.GetDictionaryValue("cid");
                if (scenarioId != "")
                {
                    string scenarioDescription = Resources.SimulationRunningStartedBy + " ";
                    string startedBy = scenarioId;
                    if (startedBy.IndexOf(" ") > 0)
                    {
                        startedBy = startedBy.Substring(0, startedBy.IndexOf(" ")).Trim();
                    }

                    // The description adds the "cid2" record. Example: "Anna Lee" with "Room1"
                    // gives "Anna/Room1".
                    startedBy += "/" + item.GetDictionaryValue("cid2");
                    scenarioDescription += startedBy;
                    simulator.Comments.Add(scenarioDescription);
                    simulator.ScenarioDescription = scenarioDescription;
                }
                else
                {
                    simulator.Comments.Add(Resources.RunningInStartState);
                    simulator.ScenarioDescription = Resources.RunningInStartState;
                }
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e, "SimulatorDiscovery.AddSimulationEngine: " + e.Message);
            }

            DateTime lastPhysicalCheckDateTime = simulator.LastPhysicalCheck;
            if (DateTime.TryParse(physCheck, out lastPhysicalCheckDateTime))  // The last physical check as datetime
            {
                simulator.LastPhysicalCheck = lastPhysicalCheckDateTime;
            }


            simulator.IsRealManikin = (simulator.ManikinType == ManikinNameEnum.SimMan3G ||
                              simulator.ManikinType == ManikinNameEnum.SimMan3GEssential || simulator.ManikinType == ManikinNameEnum.SimMan3GTrauma ||
                              simulator.ManikinType == ManikinNameEnum.SimMan3GD2 || simulator.ManikinType == ManikinNameEnum.SimMan3GPlus) &&
                              !simulator.IsVirtual;

            simulators.Add(simulator);
            nameToServerMap[simulator.Name] = simulator;
        }

        /// <summary>
        /// Search the Bonjour list and select all _simse._tcp and _simbridge._tcp services
        /// </summary>
        void AddBonjourServers()
        {
            // Scan for simengines first (VS2/SimPad Server and SimEngine only)
            //
            foreach (var item in this.bonjourDetection.ServiceList)
            {
                // Engines are added before the LinkBoxes, so a LinkBox with the same name is
                // treated as a duplicate in AddSimPadLinBox.
                if (item.Key.Contains(SimEngineMDNSServiceName)) // All SimEngine's
                {
                    AddSimulationEngine(item.Value);
                }
            }

            foreach (var item in this.bonjourDetection.ServiceList)
            {
                if (item.Key.Contains(SimMonitorMDNSServiceName)) // SimPad Linkboxes and PatientMonitors
                {
                    AddSimPadLinBox(item.Value);
                }
                else if (item.Key.Contains(SimBridgeMDNSServiceName)) // Never seen with simbridge alone...
                {
                    AddSimPadLinBox(item.Value);
                }
            }
        }

        void AddVirtualSimulator(ManikinNameEnum? manikinType = null)
            {
            // When virtual manikins are not allowed, nothing is added, and that includes the
            // SimRate entries.
            if (!allowStartingVirtualManikin)
                return;
            Simulator simulator = new Simulator();
            simulator.IsVirtual = true;
            string manikinName = VirtualName; // default is the virtual simulator name, replaced by the type name if a type is given
            if (manikinType != null)
                {
                manikinName = manikinType.ToString();
                }

            simulator.Name = manikinName;
            simulator.ManikinType = manikinType;
            simulator.IP = null;
            simulator.IPLocations = new List<MDNSServiceItemLocation>();
            simulator.Host = Dns.GetHostName();
            simulator.IsLocalSimEngine = true;

            simulator.Comments.Add(Resources.VirtualManikinWillBeStartedOnLocalComputer);

            // Inserted at index 0, so virtual entries come first in the list, ahead of the devices
            // found.
            simulators.Insert(0, simulator);
            this.nameToServerMap[manikinName] = simulator;
        }

        bool IsSimManBabyServerRunning()
        {
            Simulator simulator = GetLocalSimulator();
            if (simulator == null)
            {
                return false;
            }

            // True only when a local engine was seen during the last rebuild and that entry is a
            // SimMan or SimBaby LinkBox entry.
            if (isLocalSimulatorRunning && simulator.IsSimManSimBabyLinkBox)
            {
                return true;
            }

            return false;
        }

        void AddSimManBabyServers()
        {
            if (!allowStartingVirtualManikin)
                return;

            try
            {
                // Check if a SimMan/SimBaby server is already running using dtxqdcaCLR. Reason for this is
                // that a SimMan/SimBaby server is causing the custom CLR dll to fail to initialize - thus causing all
                // CLR calls to fail
                //
                //
                if (!IsSimManBabyServerRunning())
                {
                    // The baby manikin detection is of very poor quality and needs to be improved. Reason for check is that
                    // we do not want to start a laptop version...
                    //
                    // Add simmman baby, simman, simrate07baby or simrate09baby, in this order.
                    //
                    foreach (string linkBoxManikincomputername in this.simManBabyDetection.GetManikinList())
                    {
                        Simulator simulator = new Simulator();

                        if (linkBoxManikincomputername == "SIMMAN")
                        {
                            simulator.Name = ElteNo.Properties.Resources.LinkBoxSimManListItem;
                            simulator.Host = Dns.GetHostName();
                            simulator.Comments.Add(ElteNo.Properties.Resources.LinkBoxSimManListItemToolTip);
                            simulator.ManikinType = ManikinNameEnum.SimMan;
                            simulator.IsSimManSimBabyLinkBox = true;
                            simulator.IsRealManikin = true;
                            simulator.IsVirtual = false;
                            simulators.Add(simulator);
                            this.nameToServerMap[simulator.Name] = simulator;

                        }
                        else if (linkBoxManikincomputername == "SIMBABY")
                        {
                            simulator.Name = ElteNo.Properties.Resources.LinkBoxSimBabyListItem;
                            simulator.Host = Dns.GetHostName();
                            simulator.Comments.Add(ElteNo.Properties.Resources.LinkBoxSimBabyListItemToolTip);
                            simulator.ManikinType = ManikinNameEnum.SimBaby;
                            simulator.IsSimManSimBabyLinkBox = true;
                            simulator.IsRealManikin = true;
                            simulator.IsVirtual = false;
                            simulators.Add(simulator);
                            this.nameToServerMap[simulator.Name] = simulator;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e, e.Message);
            }
        }

        private static VersionDifference CheckServerVersion(string clientVersion, string serverVersion, out bool? serverOldest)
        {
            // serverOldest stays null when the versions are equal or the server version is
            // missing; callers test "== true", so null falls back to naming this program.
            serverOldest = default(bool?);
            if (serverVersion != null && serverVersion != "")
            {
                Version clientVer = new Version(clientVersion);
                Version serverVer = new Version(serverVersion);

                if (clientVer.Major != serverVer.Major)
                {
                    serverOldest = serverVer.Major < clientVer.Major;
                    return VersionDifference.Major;
                }

                if (clientVer.Minor != serverVer.Minor)
                {
                    serverOldest = serverVer.Minor < clientVer.Minor;
                    return VersionDifference.Minor;
                }

                if (clientVer.Build != serverVer.Build)
                {
                    serverOldest = serverVer.Build < clientVer.Build;
                    return VersionDifference.Minor;
                }

                if (clientVer.Revision != serverVer.Revision)
                {
                    serverOldest = serverVer.Revision < clientVer.Revision;
                    return VersionDifference.Minor;
                }
            }

            return VersionDifference.None;
        }

        private static void AddCommentFirst(Simulator simulator, string tip)
        {
            simulator.Comments.Insert(0, tip);
        }

        internal static bool CanConnect(Simulator simulator, out string message)
        {
            message = null;

            // Once an earlier step has refused the device, only the general reason is put first in
            // the notes.
            if (!simulator.CanConnect)
            {
                message = Resources.License_CannotConnectForOtherReason;
                AddCommentFirst(simulator, message);
                return false;
            }

            // Check specific situations
            //
            if (Tools.IsPatientMonitor)
            {
                // A patient monitor connected to a SimPad LinkBox only needs the
                // ConnectPatientMonitorToSession feature, and the checks below are skipped.
                if (simulator.IsConnectedDirectlyToSimPadLinkBox)
                {
                    if (!LicenseLib.LicenseManager.HasFeature(FeatureEnum.ConnectPatientMonitorToSession))
                    {
                        simulator.NoLicense = true;
                        message = Resources.License_ConnectingToASimPadLinkBox;
                        AddCommentFirst(simulator, message);
                        simulator.CanConnect = false;
                        return false;
                    }
                    else
                        return true;
                }
            }

            // A real device needs the ConnectToManikin feature. With a licence type other than none
            // or basic, message stays null and a null note is put first.
            if (!LicenseLib.LicenseManager.HasFeature(FeatureEnum.ConnectToManikin) && !simulator.IsVirtual && !Tools.IsPatientMonitor)
            {
                if (LicenseLib.LicenseManager.LicenseType == LicenseType.None)
                {
                    message = Resources.License_ConnectingToAPatientSimulator;
                    simulator.NoLicense = true;
                }
                else if (LicenseLib.LicenseManager.LicenseType == LicenseType.BasicIA)
                {
                    message = Resources.License_ConnectingBasicLicense;
                    simulator.BasicLicense = true;
                }
                AddCommentFirst(simulator, message);
                simulator.CanConnect = false;
                return false;
            }

            // A remote engine needs the ConnectToRemoteVirtualSimulationEngine feature, and the
            // engine on this computer does not.
            if (!LicenseLib.LicenseManager.HasFeature(FeatureEnum.ConnectToRemoteVirtualSimulationEngine) && !simulator.IsLocalSimEngine && !Tools.IsPatientMonitor)
            {
                if (LicenseLib.LicenseManager.LicenseType == LicenseType.None)
                {
                    message = Resources.License_ConnectingToARemoteSimulationEngine;
                    simulator.NoLicense = true;
                }
                else if (LicenseLib.LicenseManager.LicenseType == LicenseType.BasicIA)
                {
                    message = Resources.License_ConnectingBasicLicense;
                    simulator.BasicLicense = true;
                }
                AddCommentFirst(simulator, message);
                simulator.CanConnect = false;
                return false;
            }

            // These types are refused with a note, but CanConnect is not set to false.
            switch (simulator.ManikinType)
            {
                case ManikinNameEnum.Unknown:
                case ManikinNameEnum.SimPadGeneric:
                case ManikinNameEnum.VS2_Generic:
                case ManikinNameEnum.VS2_SimBaby:
                case ManikinNameEnum.VS2_SimNew:
                case ManikinNameEnum.SymTissue:
                case ManikinNameEnum.VS2_SymTissue:
                case ManikinNameEnum.SimNew:
                case ManikinNameEnum.VS2_SimJunior_DuchennesFace:
                case ManikinNameEnum.PACE_WirelessToMonitorBox:
                case ManikinNameEnum.PS_Contec_300a:
                case ManikinNameEnum.PS_Contec_300b:
                    message = Resources.License_ConnectingToThisTypeOfSimulator;
                    AddCommentFirst(simulator, message);
                    return false;
                case ManikinNameEnum.VS2_SimNew_w_SimTissue_Adv:
                    // This combined type can only be used by the patient monitor.
                    if(!(SessionManager.get().isPatientMonitor()))
                    {
                        message = Resources.License_ConnectingToThisTypeOfSimulator;
                        AddCommentFirst(simulator, message);
                        return false;
                    }
                    else
                        return true;
            }

            return true;
        }


        /// <summary>
        /// Determine which action to perform next time a manikin is selected. This method returns instructions
        /// the method SimulatorDiscovery.StartManikin(..).
        /// 
        /// If the manikin is already running and should be connected to, the AlredyStarted action is returned.
        /// If the manikin is a SapsBaby linkbox, the StartSimManBabyLinkBox action is returned
        /// If the manikin is a Sim Linkbox and the PM is connected directly we return StartSimPadLinkBox  
        /// Otherwise, the other different start actions can be returned.
        /// </summary>
        /// <param name="simulator">The simulator in question</param>
        /// <returns>The instruction telling the method SimulatorDiscovery.StartManikin(..) how to start the manikin</returns>
        public StartActionEnum GetStartAction(Simulator simulator)
        {
            switch (simulator.ManikinType)
            {
                case ManikinNameEnum.SimMan:
                case ManikinNameEnum.SimBaby:
                    // A SimMan or SimBaby LinkBox found by the scan must first get a local engine
                    // started in LinkBox mode. An entry for an engine already running locally is
                    // used directly.
                    if (!simulator.IsLocalSimEngine && simulator.IsSimManSimBabyLinkBox)
                    {
                        return StartActionEnum.StartSimManBabyLinkBox;
                    }
                    return StartActionEnum.AlreadyStarted;
                case ManikinNameEnum.SimManT:
                case ManikinNameEnum.VS2_SimMan:
                case ManikinNameEnum.SIM_NEW_B:
                case ManikinNameEnum.SIM_NEW_B_ADV:
                case ManikinNameEnum.VS2_SimJunior:
                    if (Tools.IsInstructorApplication && simulator.IsSimPadLinkBox)
                    {
                        return StartActionEnum.StartSimPadLinkBox;
                    }
                    return StartActionEnum.AlreadyStarted;
                case ManikinNameEnum.SimRate07Infant:
                case ManikinNameEnum.SimRate09Infant:
                    if (simulator.IsLocalSimEngine && simulator.IP == null)
                    {
                        return StartActionEnum.StartVirtual;
                    }
                    return StartActionEnum.AlreadyStarted;
            }

            if (simulator.IsLocalSimEngine && simulator.IP == null)
            {
                return StartActionEnum.SelectVirtual;
            }

            return StartActionEnum.AlreadyStarted;
        }

        /// <summary>
        /// Start the given manikin according to the given action. To find the correct action, call
        /// the method SimulatorDiscovery.GetStartAction(...).
        /// </summary>
        /// <param name="simulator">The target simulator</param>
        /// <param name="startAction">The action to be performed to get a connection to the target simulator</param>
        /// <returns>A local Simulator instance if one is running; otherwise, null.</returns>
        public Simulator StartManikin(Simulator simulator, StartActionEnum startAction)
        {
            Simulator localSimulator = simulator;
            switch (startAction)
            {
                case StartActionEnum.StartSimManBabyLinkBox:
                    StartLinkBoxSimulationEngine((ManikinNameEnum)simulator.ManikinType, simulator.Name);
                    localSimulator = GetLocalSimulator();
                    break;
                case StartActionEnum.StartSimPadLinkBox:
                    // The LinkBox engine is only started when the LinkBox has no client id.
                    // Otherwise localSimulator stays the chosen entry.
                    if (simulator.SimPadLinkBoxClient.Length == 0)
                    {
                        StartVS2LinkBoxSimulationEngine((ManikinNameEnum)simulator.ManikinType, simulator.IP, simulator.Name);
                        localSimulator = GetLocalSimulator();
                    }
                    break;
                case StartActionEnum.StartVirtual:
                    StartVirtualSimulationEngine((ManikinNameEnum)simulator.ManikinType);
                    localSimulator = GetLocalSimulator();
                    break;
                case StartActionEnum.StartLocalEngine:
                    StartActionEnum action = GetStartAction(simulator);
                    return StartManikin(simulator, action == StartActionEnum.SelectVirtual || action == StartActionEnum.AlreadyStarted ? StartActionEnum.StartVirtual : action);
                case StartActionEnum.AlreadyStarted:
                    // Do nothing, client should connect to given manikin
                    break;
                default:
                    throw new ApplicationException("SimulatorDiscovery.StartManikin cannot execute: " + startAction);
            }

            // Ensure that we can connect to all then...
            // YES! Must now set all back as the user may be using another manikin now...
            //
            ClientFacade.sGet().SetLocalAddress(IPAddress.Any);

            return localSimulator;
        }

        private void SetOnlySimulator(Simulator simulator)
        {
            // A failed start returns null, and in that case the found list is kept.
            if (simulator != null) // Do not alter if no starts
            {
                this.simulators.Clear();
                this.simulators.Add(simulator);
            }
        }

        /// <summary>
        /// Start a SimMan 3G simulation engine in LinkBox mode.
        /// </summary>
        /// <param name="type">The type of manikin or virtual patient to start (SapsBaby or SimManBaby)</param>
        /// <param name="name">The name of the manikin or virtual patient to start (in our case same as type)</param>
        private void StartLinkBoxSimulationEngine(ManikinNameEnum type, string name)
        {
            // Convert enum type into a string used as argument to the simulation engine
            // Command line = "manikinmode:<type>"
            //
            string argument = "manikinmode:" + type.ToString();
            // After a successful start the entry is marked real and is named after this computer
            // instead of the manikin type.
            Simulator simulator = StartLocalSimulationEngine(argument, false, type, name);
            if (simulator != null)
            {
                simulator.IsVirtual = false;

                try
                {
                    simulator.Name = Dns.GetHostName();
                }

                catch { }
            }
            SetOnlySimulator(simulator);
        }
        private void StartVS2LinkBoxSimulationEngine(ManikinNameEnum type, string VS2IpPort, string name)
        {
            // Convert enum type into a string used as argument to the simulation engine
            // Command line = "manikinmode:<type> "Vs2ConnectionInfo:<name>""
            //
            string argument = "manikinmode:" + type.ToString();

            // Quotes are taken out and trailing backslashes trimmed, so the name cannot end the
            // quoted argument early or escape its closing quote.
            argument += " \"Vs2ConnectionInfo:" + (name ?? string.Empty).Replace("\"", string.Empty).TrimEnd('\\') + "\"";

            SetOnlySimulator(StartLocalSimulationEngine(argument, false, type, name));
        }


        /// <summary>
        ///  Start a SimMan 3G simulation engine in virtual mode.
        /// </summary>
        private void StartVirtualSimulationEngine(ManikinNameEnum type)
        {
            string argument = ObsaVex.ManikinTypeManager.GetVirtualManikinTypeCommandLine(type);
            SetOnlySimulator(StartLocalSimulationEngine(argument, true, type, VirtualName));
        }

        /// <summary>
        /// Start a local instance of the simulation engine, and then we need to check for its
        /// existence by connecting to its port.
        /// </summary>
        private static Simulator StartLocalSimulationEngine(string arguments, bool isVirtual, ManikinNameEnum manikinType, string name)
        {
            /// We start by finding the path to the executable, which is in the
            /// server application directory
            //
            string appPath = FolderManager.get().getServerAppDirectory();
            string localServerPath = System.IO.Path.Combine(appPath, "ri_app.exe");
            if (!System.IO.File.Exists(localServerPath))
            {
                Log.Info("Unable to find simulation engine executable at '{0}'", localServerPath);
                return null;
            }

            // Close local server if any is running
            //
            StopLocalServer();

            ProcessStartInfo startInfo = new ProcessStartInfo(localServerPath);

            // ATTENTION In the new fams and scenario files structure we always use the same working directory:
            //   C:SimMan3G Data/
            //   (SAPSServerName/).
            //
            // Bad hack
            //
            startInfo.WorkingDirectory = appPath;

            // When the path contains "debug" the working directory moves one folder up; the test
            // is case-sensitive.
            if (appPath.Contains("debug")) // assume we are in debug env with /rel and /debug
            {
                startInfo.WorkingDirectory = System.IO.Path.GetDirectoryName(appPath); ; // go up one dir
            }

            startInfo.Arguments += " " + arguments;
            Log.Info("Starting local simulation engine with arguments: {0}", arguments);
            Process.Start(startInfo);

            // Wait for a few seconds for the new process to be started and
            // initialized.
            //
            Stopwatch elapsedTimeSinceStart = new Stopwatch();
            elapsedTimeSinceStart.Start();

            // Port 15021 is polled about every 600 msec (300 msec sleep plus a 300 msec connect
            // timeout) for up to 45 s. The calling thread is blocked for that whole time.
            while (elapsedTimeSinceStart.ElapsedMilliseconds < MaxWaitForServerStartupMsec)
            {
                Thread.Yield();

                Thread.Sleep(300);

                // Check if local server is running
                //
                if (IsLocalServerRunning())
                {
                    Log.Info("Starting local simulation engine succeeded");
                    return CreateLocalVirtualSimulator(manikinType, isVirtual, name);
                }
            }

            Log.Info("Starting local simulation engine failed due to timeout");
            return null;
        }

        private static bool IsLocalServerRunning()
        {
            // The local engine counts as running once its port 15021 on the loopback address
            // accepts a connection within 300 msec.
            bool running = NetworkTools.IsPortOpen(IPAddress.Parse("127.0.0.1"), 15021, 300);
            Log.Info("Is local simulation engine running?: {0}", running);
            return running;
        }

        private static Simulator CreateLocalVirtualSimulator(ManikinNameEnum manikinType, bool isVirtual, string name)
        {
            Simulator simulator = new Simulator();
            simulator.IsVirtual = isVirtual;
            simulator.Name = name;
            simulator.ManikinType = manikinType;
            simulator.IP = "127.0.0.1";
            try
            {
                simulator.Host = Dns.GetHostName();
            }
            catch (SocketException)
            {
                simulator.Host = "localhost";
            }
            simulator.IsLocalSimEngine = true;
            return simulator;
        }

        /// <summary>
        /// Return the local simulation engine simulator, if it exists
        /// </summary>
        /// <returns>A Simulator instance if it exists; otherwise, null</returns>
        private Simulator GetLocalSimulator()
        {
            // Goes through a copy of the list, so a list rebuilt by the timer does not break the
            // loop.
            foreach (Simulator simulator in this.Simulators)
            {
                // Entries with a null IP are the placeholders that have not been started, so they
                // are skipped. An empty IP is taken to mean this computer.
                if (simulator.IsLocalSimEngine && simulator.IP != null)
                {
                    if (simulator.IP == "")
                    {
                        simulator.IP = "127.0.0.1";
                    }

                    return simulator;
                }
            }
            return null;
        }

        /// <summary>
        /// Check if client should switch linkbox as another PM (preferably with the same simulator)
        /// has connected to another LinkBox.
        /// 
        /// Switch iPAD currently connected to simrate9 (not available) to simrate (available)
        /// Continue with the one originally connected to, if both are available.
        ///
        /// </summary>
        /// <param name="currentSim">
        /// The currently connected simulator
        /// </param>
        /// <returns>
        /// The target simulator to connect to.
        /// </returns>
        internal static Simulator CheckIfSwitchLinkboxSeForPM(Simulator currentSim)
        {
            if (!Tools.IsPatientMonitor) 
                return currentSim;

            // Uses a separate, short-lived Bonjour-only discovery. It waits one second for
            // announcements and does not touch the caller's list.
            SimulatorDiscovery simDiscover = new SimulatorDiscovery();
            simDiscover.StartBonjourOnly();

            Thread.Sleep(1000);

            // Assume that if the IPs are equal, it is the same computer - as the VS2 has no cid.
            // If it has return the current
            //
            int numSims=0;
            int switchTo = -1;
            foreach (Simulator sim in simDiscover.Simulators)
            {
                // The same IP means the same computer, because a VS2 gives no client id, so the
                // current device is kept.
                if (sim.IP == currentSim.IP)
                {
                    simDiscover.StopBonjourOnly();
                    return currentSim;
                }

                if (sim.Name == currentSim.Name)
                {
                    if (sim.ManikinType == currentSim.ManikinType)
                    {
                        if (sim.IsConnectedDirectlyToSimPadLinkBox || currentSim.IsConnectedDirectlyToSimPadLinkBox) // disallow others
                        {
                            // The last entry with the same name and type wins. It is only taken
                            // when one side is linked directly to a SimPad LinkBox.
                            switchTo = numSims; // ensures that we get the correct ManikinType
                        }
                    }
                }

                numSims++;
            }

            simDiscover.StopBonjourOnly();

            if (switchTo > -1)
            {
                // Simulators gives a copy. Timers are stopped, so the index still matches what was
                // scanned, unless a Bonjour event came in between.
                return simDiscover.Simulators[switchTo];
            }
            else
            {
                return currentSim;
            }
        }

        /// <summary>
        /// Stop local server
        /// </summary>
        static bool StopLocalServer()
        {
            bool close = false;

            Process[] processes = Process.GetProcessesByName("ri_app");
            if (processes.Length >= 1)
            {
                // Only the first ri_app is asked to close; the kill below covers the rest.
                using (Process localProcess = processes[0]) // AFTER running!
                {
                    close = localProcess.CloseMainWindow();
                }

                /// Currently ri_app not closing asked-for way => do it manually
                //
                DateTime startTime = DateTime.Now;
                // Polls only when CloseMainWindow was accepted. TimeSpan.Seconds is used, the
                // seconds part only, which works here because the wait stays under a minute.
                while (close && (Process.GetProcessesByName("ri_app").Length > 0) &&
                        ((DateTime.Now - startTime).Seconds < 10))
                {
                    Thread.Sleep(200);
                }

                //if 10 sec passed and process is still alive
                if (Process.GetProcessesByName("ri_app").Length > 0)
                {
                    //tryKill
                    Tools.TryKillLocalServer("ri_app");
                }
            }

            return close;
        }
    }
}
