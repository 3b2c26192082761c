/*
 * Models one simulator entry in a selection list, found over mDNS or entered by hand, and turns
 * its discovery, version and license data into display text, a manikin image and a sort order.
 * CopyFrom fills the address fields from an mDNS item. GetWCFSapsServiceUri later picks an address
 * from them, pinging through PingToFindBestIP, which can also rewrite IP and InterfaceIndex. The
 * display getters recompute from the shared properties on every read, and Title and Tip also
 * depend on the clock and local DNS, so two reads can differ. SelectCommand raises SelectEvent so
 * the list owner learns which entry was chosen.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Net;
using System.Net.Sockets;
using System.Windows.Media.Imaging;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Net.NetworkInformation;
using NetDataLib;
using NetCommonLib;
using ObsaVex;
using SapsCommonResources;
using System.Linq;
using MDNSServices;
using ElteNo.Startup;
using Log = ElteNoPublic.Tools.Log;

namespace Zalrevel.Startup
{
    /// <summary>
    /// Equality compares the display and connection properties by value. Ordering puts local
    /// engines first, then entries with an explicit SortOrder, then the rest by Name.
    /// </summary>
    public class Simulator : NotifyPropertyChangedBase, IEquatable<Simulator>, IComparable<Simulator>
    {
        /// <summary>
        /// -1 means no explicit position; CompareTo places any entry with another value ahead of
        /// all -1 entries.
        /// </summary>
        public int SortOrder = -1;

        // ADDITIONS FOR MNDS STUFF
        public String MDNSFullName { get; set; }
        /// <summary>
        /// Stays -1 until CopyFrom or PingToFindBestIP sets it; IsValidInterfaceIndex rejects this
        /// default.
        /// </summary>
        public int InterfaceIndex { get; set; }

        /// <summary>
        /// Comments and IPLocations start as empty lists so Tip and PingToFindBestIP can iterate
        /// them without null checks. A LastPhysicalCheck at tick zero keeps Title from showing the
        /// alive marker until a real check time is stored.
        /// </summary>
        public Simulator()
        {
            IP = "";
            IsVirtual = false;
            ManualItem = false;
            CanConnect = true;
            CanClick = true;
            IsSimManSimBabyLinkBox = false;
            IsSimPadLinkBox = false;
            LastPhysicalCheck = new DateTime(0);
            Comments = new List<string>();
            PatientMonitorAlreadConnected = false;
            SimMonitorServiceRunning = false;
            NoLicense = false;
            SimulatorVersionIsNewer = false;
            SimPadLinkBoxClient = "";
            InterfaceIndex = -1;
            IPLocations = new List<MDNSServiceItemLocation>();

            if (mLocalVersion == null)
            {
                try
                {
                    mLocalVersion = File.ReadAllText("ver.txt");
                }
                catch
                {
                    mLocalVersion = "0.0.0.0";
                }
            }
        }
        
        /// <summary>
        /// The address list is copied into a new List, so later changes to item.Addresses do not
        /// reach this entry. Only the first location sets IP and InterfaceIndex because the loop
        /// breaks at once; an empty Addresses leaves both unchanged and makes IPList "". With two
        /// locations, IPList is their two ToString values joined as "a,b".
        /// </summary>
        internal void CopyFrom(MDNSServiceItem item)
        {
            this.MDNSFullName = item.FullName;
            this.IPLocations = new List<MDNSServiceItemLocation>(item.Addresses);
            foreach (var location in this.IPLocations)
            {
                this.IP = location.IPAddress.ToString();
                this.InterfaceIndex = location.InterfaceIndex;
                break;
            }
            this.IPList = String.Join(",", IPLocations.Select(x => x.ToString()).ToArray());
        }

        private static bool IsEqual(List<IPAddress> a, List<IPAddress> b)
        {
            var enm1 = a.GetEnumerator();
            var enm2 = b.GetEnumerator();

            do
            {
                enm1.MoveNext();
                enm2.MoveNext();

                if (enm1.Current != enm2.Current)
                    return false;
            } while (enm1.Current != null || enm2.Current != null);

            return true;
        }

        /// <summary>
        /// Title and SubTitle are compared too, and both are computed. An entry whose
        /// LastPhysicalCheck falls within the last five seconds gets a "* " title, so it differs
        /// from an otherwise identical entry.
        /// </summary>
        public bool Equals(Simulator other)
        {
            if (Name == other.Name &&
                CanConnect == other.CanConnect &&
                Host == other.Host &&
                IsVirtual == other.IsVirtual &&
                ManualItem == other.ManualItem &&
                Title == other.Title &&
                SubTitle == other.SubTitle &&
                IP == other.IP &&
                IPList == other.IPList &&
                IsLocalSimEngine == other.IsLocalSimEngine &&
                IsSimPadLinkBox == other.IsSimPadLinkBox &&
                IsSimManSimBabyLinkBox == other.IsSimManSimBabyLinkBox &&
                ManikinType == other.ManikinType &&
                ScenarioDescription == other.ScenarioDescription &&
                IsConnectedDirectlyToSimPadLinkBox == other.IsConnectedDirectlyToSimPadLinkBox &&
                ProtocolVersion == other.ProtocolVersion &&
                ApplicationVersion == other.ApplicationVersion &&
                InterfaceIndex == other.InterfaceIndex)
                return true;

            return false;
        }

        /// <summary>
        /// Accepts 1 through 999 only. 0, 1000 and the constructor default of -1 all give false.
        /// </summary>
        public static bool IsValidInterfaceIndex(int interfaceIndex)
        {
            if (interfaceIndex > 0 && interfaceIndex < 1000)
            {
                return true;
            }

            return false;
        }

        public bool CanClick { get; set; }
        public bool CanConnect { get; set; }
        /// <summary>
        /// True only when CanConnect holds and neither version flag is set; a minor version
        /// difference alone is enough to block auto-connect.
        /// </summary>
        public bool CanAutoConnect
        {
            get
            {
                //Only allow autoconnect if all simulators found can connect
                return CanConnect && !VersionDiffersByMajor && !VersionDiffersByMinor; 
            }
        }
        public string Name { get; set; }
        public string Host { get; set; }
        public bool IsVirtual { get; set; }
        public bool ManualItem { get; set; }
        public DateTime LastPhysicalCheck { get; set; }
        public bool PatientMonitorAlreadConnected { get; set; }
        public bool SimMonitorServiceRunning { get; set; }
        public bool NoLicense { get; set; }
        public bool BasicLicense { get; set; }
        public string ScenarioDescription { get; set; }
        public string SimPadLinkBoxClient { get; set; }
        public bool SimulatorVersionIsNewer { get; set; }
        public bool IsRealManikin { get; set; }
        public bool? IsAdvanced { get; set; }

        /// <summary>
        /// The type text gets 100 units of width beside an image and 150 without one.
        /// </summary>
        public int TypeDescriptionMaxWidth
        {
            get
            {
                if (this.HasImage)
                    return 100;

                return 150;
            }
        }

        /// <summary>
        /// The first matching case wins. A null ManikinType gives "", and NotSet gives the
        /// no-manikin text. A Host equal to this machine's DNS name (case-insensitive) with a null
        /// IP gives "". Otherwise the result is the display name, with a Basic or Advanced suffix
        /// when IsAdvanced has a value and no suffix when it is null.
        /// </summary>
        public string TypeDescription
        {
            get
            {
                if (ManikinType == null)
                    return "";
                var typeDesc = "";
                if (ManikinType == null || ManikinType == Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.Manikin_NotSet)
                    typeDesc = Resources.NoManikinConnected;
                else if (Dns.GetHostName().Equals(Host, StringComparison.InvariantCultureIgnoreCase) && IP == null)
                    typeDesc = "";
                else
                {
                    typeDesc = ObsaVex.ManikinTypeManager.GetManikinDisplayName(ManikinType.Value);

                    if (IsAdvanced != null && !IsAdvanced.Value)
                        typeDesc += " " + Translator.gettextTranslate("SelectManikin_Basic", false);
                    else if (IsAdvanced != null && IsAdvanced.Value)
                        typeDesc += " " + Translator.gettextTranslate("SelectManikin_Advanced", false);
                }
                return typeDesc;
            }
        }

        public string Tip
        {
            get
            {
                var tooltip = string.Format("{0}{1}", 
                    Title, 
                    string.IsNullOrEmpty(TypeDescription) 
                        ? "" 
                        : string.Format(" ({0})", TypeDescription));
                     

                // Any exception here returns just the first line, including a DNS lookup failure
                // or an ApplicationVersion that Version cannot parse, such as "abc".
                try
                {
                    var hostEntry = Dns.GetHostEntry(Dns.GetHostName());
                    IPAddress[] localIP = hostEntry.AddressList;

                    var localIPv4List = new List<string>();
                    foreach (IPAddress address in localIP)
                    {
                        if (address.AddressFamily == AddressFamily.InterNetwork) // filter IPv4
                        {
                            localIPv4List.Add(address.ToString());
                        }
                    }

                    // A version starting with "Debug" is replaced by a fixed parseable string.
                    // This assigns the property itself, so the change persists after the getter
                    // returns and takes part in Equals.
                    if (ApplicationVersion != null && ApplicationVersion.StartsWith("Debug"))
                        ApplicationVersion = "1.8.0.28000";

                    // Version needs two to four numeric parts; anything else throws and falls into
                    // the catch below.
                    var temp = ApplicationVersion == null ? null : new Version(ApplicationVersion);

                    string comments = ((Comments != null && Comments.Count > 0) ? string.Join("\n", Comments) : "");

                    // Prints all four Version fields separated by dots, then "IP: " plus IPList
                    // when IPList is not null; either part may be missing.
                    var temp2 = (temp != null ? Resources.Title_SimulatorVersion + ": " + temp.Major + "." + temp.Minor + "." + temp.Build + "." + temp.Revision + " " : "") + (this.IPList != null ? "IP: " + this.IPList : "");
                    // With both comments and a version/IP line, the line goes after the comments
                    // on a new line. With no comments, the line stands alone. With comments but an
                    // empty line, only the comments remain.
                    if (comments.Length > 0)
                    {
                        if (temp2.Length > 0)
                        {
                            comments = comments + "\n" + temp2;
                        }
                    }
                    else
                    {
                        comments = temp2;
                    }
                    return tooltip + "\n" + (comments);
                }
                catch
                {
                    return tooltip;
                }
            }
        }

        public string Title
        {
            get
            {
                var title = "";
                // The "* " prefix appears only while the last physical check is under five seconds
                // old. Because it is measured against DateTime.Now on each read, the prefix
                // disappears by itself as time passes.
                if (System.DateTime.Now - LastPhysicalCheck < new TimeSpan(0, 0, 5))
                {
                    // "*" for being in alive state
                    title += "* ";
                }

                // Branch order matters. A virtual local engine with no type shows the
                // local-computer text. A virtual local engine with a type but a null IP shows a
                // start text chosen by type. A non-virtual local engine of the two local types
                // also shows the local-computer text. Everything else falls back to Name.
                if (IsVirtual && ManikinType == null && IsLocalSimEngine)
                    title += Resources.Title_LocalComputer;
                else if (IsVirtual && IP == null && this.IsLocalSimEngine)
                {
                    if (ManikinType != null &&
                        ManikinType == Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.Manikin_StandardizedPatient)
                        title += Resources.Simulator_StartStandardizedPatient;
                    else if (ManikinType != null &&
                        ManikinType == Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.Manikin_TaskTrainer)
                        title += Resources.Simulator_StartTaskTrainer;
                    else
                        title += Resources.Simulator_Start;
                }
                else if (ManikinType != null &&
                         ManikinType == Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.Manikin_StandardizedPatient &&
                         IsLocalSimEngine)
                    title += Resources.Title_LocalComputer;
                else if (ManikinType != null &&
                        ManikinType == Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.Manikin_TaskTrainer &&
                        IsLocalSimEngine)
                    title += Resources.Title_LocalComputer;
                else
                    title += Name;
                return title;
            }
        }

        public bool SubTitleIsColored
        {
            get
            {
                // Mirrors the warning cases: true whenever any of these five flags is set.
                return VersionDiffersByMajor || VersionDiffersByMinor || NoLicense || BasicLicense || PatientMonitorAlreadConnected;
            }
        }

        public string SubTitle
        {
            get
            {
                // A major version difference outranks every license and state message. The text
                // tells the user which side must be upgraded, based on SimulatorVersionIsNewer.
                if (VersionDiffersByMajor)
                {
                    if (SimulatorVersionIsNewer)
                    {
                        return string.Format(Resources.SubTitle_VersionDiffersAppRequiresUpgrade_Format, Tools.ProgramName);
                    }
                    else
                    {
                        return Resources.SubTitle_VersionDiffersSimRequiresUpgrade;
                    }

                }
                else if (NoLicense)
                {
                    // Without a license, a patient monitor that is connected straight to a link
                    // box gets its own message instead of the add-license text.
                    if (Tools.IsPatientMonitor && IsConnectedDirectlyToSimPadLinkBox)
                        return Resources.License_ConnectingToASimPadLinkBox;
                    return ElteNo.Properties.Resources.SubTitle_AddLicenseToConnect;
                }
                else if (BasicLicense)
                    return Resources.License_HasBasicLicense;
                else if (IsVirtual && IP == null)
                    return Resources.SubTitle_ReadyToStart;
                else if (Tools.IsPatientMonitor && IsConnectedDirectlyToSimPadLinkBox && !SimMonitorServiceRunning)
                    return Resources.SubTitle_ClickForInfo;
                else if (PatientMonitorAlreadConnected && IsSimPadLinkBox)
                    return Resources.SubTitle_PatientMonitorAlreadyConnected;
                else if (IsSimPadLinkBox || IsSimManSimBabyLinkBox)
                {
                    // A client name takes priority over the manikin state, giving "used by" text
                    // followed by the client name.
                    if (SimPadLinkBoxClient.Length > 0)
                        return Resources.UsedBy + SimPadLinkBoxClient;
                    if (ManikinType == null || ManikinType == Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.Manikin_NotSet)
                        return Resources.SubTitle_NoSimulatorConnectedToLinkbox;
                    return Resources.SubTitle_ReadyToStart;
                }
                else if (ScenarioDescription != null)
                    return ScenarioDescription;
                else
                    return "";
            }
        }

        /// <summary>
        /// Null and NotSet count as having an image because GetImageSourceByManikinType substitutes
        /// a link-box or local picture for them. Any other type needs a non-empty path from
        /// GetImageString.
        /// </summary>
        public bool HasImage
        {
            get
            {
                if (ManikinType == null)
                    return true;
                if (ManikinType == Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.Manikin_NotSet)
                    return true;
                return !string.IsNullOrEmpty(GetImageString(ManikinType));
            }

        }

        public BitmapImage ImageSource
        {
            get
            {
                return GetImageSourceByManikinType(ManikinType, IsSimPadLinkBox, IsSimManSimBabyLinkBox);
            }
        }

        private static string mLocalVersion;

        /// <summary>
        /// Maps each listed manikin type to a relative resource path, and several types share a
        /// picture. Null, NotSet and unlisted types fall through to "".
        /// </summary>
        internal static string GetImageString(Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum? manikinType)
        {
            switch (manikinType)
            {
                case Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.Manikin_STAR_Trainer:
                    return @"Resources\simulator_3g.png";
                case Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.Manikin_TraumaMan:
                    return @"Resources\simulator_3gtrauma.png";
                case Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.Manikin_SimpleTraumaMan:
                    return @"Resources\simulator_3gmystic.png";
                case Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.Manikin_AirwayLarry_ALS_F:
                    return @"Resources\simulator_als.png";
                case Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.Manikin_SimMan_ALS:
                    return @"Resources\simulator_simman_als.png";
                case Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.Manikin_STAR_Trainer_Wounded:
                    return @"Resources\simulator_bleeding.png";
                case Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.Manikin_ResusciAnneSkillReporter:
                    return @"Resources\simulator_essential.png";
                case Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.Manikin_ResusciJunior:
                    return @"Resources\simulator_junior.png";
                case Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.Manikin_SimBaby:
                    return @"Resources\simulator_simbaby.png";
                case Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.Manikin_SimMan:
                    return @"Resources\simulator_simman.png";
                case Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.Manikin_SimMom:
                case Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.Manikin_SimMomBasic:
                case Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.Manikin_SimMomAdvanced:
                    return @"Resources\simulator_simmom.png";
                case Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.Manikin_SimNewB:
                    return @"Resources\simulator_simnewb.png";
                case Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.Manikin_TaskTrainer:
                    return @"Resources\simulator_local.png";
                case Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.Manikin_StandardizedPatient:
                    return @"Resources\simulator_local.png";
                case Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.Manikin_PrematureAnneST:
                    return @"Resources\simulator_prematureanne.png";
            }
            return "";
        }

        internal static BitmapImage GetImageSourceByManikinType(Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum? manikinType, bool isSimPad = true, bool isSimManSimBaby = false)
        {
            var imgString = GetImageString(manikinType);
            // With no manikin type, the link-box flags pick the picture. isSimPad is checked
            // first, so when both flags are true the SimPad picture wins; when neither is set the
            // local picture is used.
            if (manikinType == null || manikinType == Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.Manikin_NotSet)
            {
                if (isSimPad)
                    imgString = @"Resources\simulator_simpad_linkbox.png";
                else if (isSimManSimBaby)
                    imgString = @"Resources\simulator_simmansimbaby_linkbox.png";
                else 
                    imgString = @"Resources\simulator_local.png";
            }

            // An empty path still returns a BitmapImage, never null, but one that was never
            // initialised and has no source.
            var img = new BitmapImage();
            if (!string.IsNullOrEmpty(imgString))
            {
                img.BeginInit();
                img.UriSource = new Uri(imgString, UriKind.Relative);
                img.EndInit();
            }
            return img;
        }

        /// <summary>
        /// XmlSerializer skips this list. The comma-joined IPList string carries the addresses in
        /// serialised form instead.
        /// </summary>
        [XmlIgnore]
        public List<MDNSServiceItemLocation> IPLocations { get; set; }

        public string IP { get; set; }

        public string IPList { get; set; }

        public bool IsLocalSimEngine { get; set; }
        public bool IsSimPadLinkBox { get; set; }
        public bool IsSimManSimBabyLinkBox { get; set; }

        public bool VersionDiffersByMajor { get; set; }
        public bool VersionDiffersByMinor { get; set; }
        /// <summary>
        /// The HTTP format is chosen only for a link box when running as the patient monitor; every
        /// other case uses the net.tcp format.
        /// </summary>
        private const string HttpServiceFormat = @"http://{0}:15020/SapsServices/ManikinService/Binary";
        private const string NetTcpServiceFormat = @"net.tcp://{0}:15021/SapsServices/ManikinService/Binary";

        /// <summary>
        /// Return the WCF Uri for the simulator in the port format:
        /// tcp://host:port/ServiceName
        /// </summary>
        public string GetWCFSapsServiceUri(out IPAddress address, out bool pingFailed)
        {
            // Both flags are reset on every call. When no address is chosen, address stays
            // IPAddress.Any even though null is returned.
            pingFailed = PingFailed = false;
            address = IPAddress.Any;

            // A manual entry resolves Host through DNS and uses the first IPv4 result, always with
            // the net.tcp format. A SocketException is logged, and both that case and a host with
            // no IPv4 address return null.
            if (ManualItem)
            {
                try
                {
                    var items = Dns.GetHostAddresses(Host);
                    foreach (IPAddress item in items)
                    {
                        if (item.AddressFamily == AddressFamily.InterNetwork)
                        {
                            address = item;
                            return string.Format(NetTcpServiceFormat, item);
                        }
                    }
                }
                catch (SocketException ex)
                {
                    Log.Info(ex, "Simulator.MainTarget unable to get main target for a manual item");
                }
                return null;
            }
            else
            {
                // An empty IP returns null with pingFailed left false, which lets callers tell "no
                // address known" apart from a failed address search.
                if (string.IsNullOrEmpty(this.IP))
                {
                    return null;
                }

                var format =
                    IsSimPadLinkBox && Tools.IsPatientMonitor ?
                    HttpServiceFormat : NetTcpServiceFormat;

                // Loopback is used directly, without pinging.
                if (IP == "127.0.0.1")
                {
                    address = IPAddress.Parse(IP);
                }
                else
                {
                    // This call can also rewrite IP and InterfaceIndex. It returns null only when
                    // IPLocations is empty, because otherwise it falls back to the first address.
                    // So pingFailed really means that no location was known.
                    address = PingToFindBestIP();

                    if (address == null)
                    {
                        pingFailed = PingFailed = true;
                        return null;
                    }
                }

                return string.Format(format, address);
            }
        }

        /// <summary>
        /// Link boxes and manual entries get null. Everyone else gets the URI from ClientFacade,
        /// built for the protocol named by the asynchronousUpdateProtocol app setting. This entry's
        /// own IP is not used.
        /// </summary>
        public string GetDataTarget()
        {
            if (this.IsSimPadLinkBox || ManualItem)
            {
                return null;
            }

            var asynchronousProtocol =
                System.Configuration.ConfigurationManager.AppSettings["asynchronousUpdateProtocol"];

            var dataUri = ClientFacade.sGet().getConnectionDataUri(asynchronousProtocol);

            Log.Info("DataTarget from ClientFacade is '{0}'", dataUri);

            return dataUri;
        }

        public List<string> Comments { get; set; }
        public Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum? ManikinType { get; set; }
        public bool IsConnectedDirectlyToSimPadLinkBox { get; set; }
        public string ProtocolVersion { get; set; }
        public string ApplicationVersion { get; set; }
        /// <summary>Host that runs the session on a link box; empty when none does.</summary>
        public string SimulationMaster { get; set; } = "";
        /// <summary>Set when the simulator was found over Bluetooth LE only.</summary>
        [XmlIgnore]
        public LLEAPGattClient.BLEDevice BLE_Device { get; set; }
        /// <summary>Set when the last try to find a pingable address of the simulator failed.</summary>
        [XmlIgnore]
        public bool PingFailed { get; set; }
        /// <summary>How the simulator was found (mDNS, alive data, manual, ...).</summary>
        public string DetectionSource { get; set; }
        public UsedServer UsedServer { get; set; }
        [XmlIgnore]
        public SimulatorConnectionResult ConnectionResult { get; set; }

        /// <summary>
        /// A null type gives "" instead of calling the manager.
        /// </summary>
        public static string GetManikinDisplayName(Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum? manikinType)
        {
            return manikinType.HasValue ? ManikinTypeManager.GetManikinDisplayName(manikinType.Value) : "";
        }

        /// <summary>What identifies the simulator and its connection, as XML (for the log).</summary>
        public string ToXmlString()
        {
            // Null values such as a missing IP or ManikinType produce empty elements, and booleans
            // appear as their text values.
            return new System.Xml.Linq.XElement("Simulator",
                new System.Xml.Linq.XElement("Name", Name),
                new System.Xml.Linq.XElement("Host", Host),
                new System.Xml.Linq.XElement("IP", IP),
                new System.Xml.Linq.XElement("IPList", IPList),
                new System.Xml.Linq.XElement("ManikinType", ManikinType),
                new System.Xml.Linq.XElement("IsVirtual", IsVirtual),
                new System.Xml.Linq.XElement("IsLocalSimEngine", IsLocalSimEngine),
                new System.Xml.Linq.XElement("ManualItem", ManualItem),
                new System.Xml.Linq.XElement("ProtocolVersion", ProtocolVersion),
                new System.Xml.Linq.XElement("ApplicationVersion", ApplicationVersion)).ToString();
        }

        #region INotifications
        public event Action<Simulator> SelectEvent;

        /// <summary>
        /// With no subscribers the null check makes this a no-op.
        /// </summary>
        void Select()
        {
            if (SelectEvent != null)
            {
                SelectEvent(this);
            }
        }

        /// <summary>
        /// Every read builds a new RelayCommand, and executing it raises SelectEvent with this
        /// entry.
        /// </summary>
        public ICommand SelectCommand
        {
            get
            {
                return new RelayCommand(o =>
                {
                    this.Select();
                }, null);
            }
        }
        #endregion

        /// <summary>
        /// Two local engines compare equal whatever their SortOrder or Name. Among the others, set
        /// orders come first and compare numerically: 2 versus -1 gives -1, and 2 versus 5 gives
        /// -1. When both are -1, the culture-sensitive Name comparison decides.
        /// </summary>
        public int CompareTo(Simulator other)
        {
            if (IsLocalSimEngine && !other.IsLocalSimEngine)
                return -1;
            if (!IsLocalSimEngine && other.IsLocalSimEngine)
                return 1;
            if (IsLocalSimEngine && other.IsLocalSimEngine)
                return 0;

            // Sort the SortOrder before any non-SortOrder ones
            if (SortOrder != -1 && other.SortOrder == -1)
                return -1;
            if (SortOrder == -1 && other.SortOrder != -1)
                return 1;

            if (SortOrder != -1 && other.SortOrder != -1)
                return SortOrder.CompareTo(other.SortOrder);

            return Name.CompareTo(other.Name);
        }

        protected IPAddress PingToFindBestIP()
        {
            // Addresses on 802.11 wireless interfaces go to one list. All others go to the second
            // list, including locations whose NetworkInterface is null.
            var listIPs = new List<IPAddress>();
            var listIPsWireless = new List<IPAddress>();

            // do not ping Wireless preferred IP
            foreach (var msuil in IPLocations)
            {
                if (
                    ( msuil.NetworkInterface != null ) &&
                    ( msuil.NetworkInterface.NetworkInterfaceType == NetworkInterfaceType.Wireless80211)
                    )
                {
                    listIPsWireless.Add(msuil.IPAddress);
                 }
                else
                {
                    listIPs.Add(msuil.IPAddress);
                }
            }

            // At first try to ping from non-Wireless connection
            IPAddress pingableIP = null;
            // Wired and other non-wireless addresses are pinged first; the wireless list is tried
            // only when none of them answers. Example: a silent wired address and an answering
            // wireless one select the wireless one.
            if (listIPs.Count > 0)
            {
                pingableIP = NetworkTools.PingToFindBestIP(StartupLib.PingMaxTimeout, listIPs);
            }

            // than test wireless
            if (pingableIP == null) //if no non-wireless or all of them are not alive
            {
                if (listIPsWireless.Count > 0)
                {
                    pingableIP = NetworkTools.PingToFindBestIP(StartupLib.PingMaxTimeout, listIPsWireless);
                }
            }

            //if none of them are alive take first
            if (pingableIP == null)
            {
                if (listIPs.Count > 0)
                {
                    pingableIP = listIPs[0];
                }
                else
                {
                    if ( listIPsWireless.Count > 0)
                    {
                        pingableIP = listIPsWireless[0];
                    }
                }
            }

            // IP is rewritten only when it already held a non-empty value. InterfaceIndex comes
            // from the first location with the chosen address whose interface reports IPv4
            // properties; if none does, the old index is kept.
            if( (pingableIP != null) &&
                (this.IP != null) && (this.IP.Length > 0) )
            {
                foreach (var msuil in IPLocations)
                {
                    if (msuil.IPAddress.Equals(pingableIP))
                    {
                        var netPropsIPv4v = NetworkTools.GetIPv4PropFromInterface(msuil.NetworkInterface);
                        if (netPropsIPv4v != null)
                        {
                            this.InterfaceIndex = netPropsIPv4v.Index;
                            break;
                        }
                    }
                }
                this.IP = pingableIP.ToString();
            }

            return pingableIP;
        }
        public override string ToString()
        {
            // Includes Tip, so every call repeats Tip's DNS lookups and may rewrite
            // ApplicationVersion.
            return String.Format("{0} {1} {2} {3} {4}", Name, ManikinType, InterfaceIndex, IP, Tip);
        }
    }
}
